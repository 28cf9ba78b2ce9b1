/// <summary>
/// Serialized description of one list from DataResponse.Lists: id, name, description, show flag,
/// order, type with an object id, and from/until strings.
/// </summary>
[System.Serializable]
public class DynamicList 
{
    public int dynamic_list_id;
    public string dynamic_list_name;
    public string dynamic_list_descr;
    public int dynamic_list_show;
    public int dynamic_list_order;
    public int dynamic_list_type;
    public int dynamic_list_type_objectid;
    public string dynamic_list_from;
    public string dynamic_list_until;

    public const int TYPE_NATION = 100;
    public const int TYPE_HOT_PROSPECTS = 200;
}
