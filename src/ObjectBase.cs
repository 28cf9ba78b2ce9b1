/*
 * Base class giving serializable objects three shared integer fields and a Merge that passes each
 * field through SerializableDataHelper.MergeField.
 */
using System;

[Serializable]
public class ObjectBase
{
    #region Object/Serialization Methods

    public int dynamic_player_order;
    public int element_category_id;
    public int element_type;

    /// <summary>
    /// Nation.Merge calls this first.
    /// </summary>
    public void Merge(ObjectBase other)
    {
        SerializableDataHelper.MergeField(ref dynamic_player_order, other.dynamic_player_order);
        SerializableDataHelper.MergeField(ref element_category_id, other.element_category_id);
        SerializableDataHelper.MergeField(ref element_type, other.element_type);
    }

    #endregion
}
