namespace UTNotifications
{
    // Shortcut class for creating JSON Nodes. You can use
    // UTNotifications.JSON.Parse instead
    public static class JSON
    {
        /// <summary>
        /// Thin forwarder to JSONNode.Parse, so callers can write JSON.Parse.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }
    }
}
