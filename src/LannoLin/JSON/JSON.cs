/*
 * Parses JSON text with System.Text.Json's JsonNode and hands out each element as a JSONValue
 * wrapper, whose ToString writes it back as JSON text and gives "null" for a JSON null. Indexing
 * throws when the parsed text is not the kind asked for, an array for JSONArray or an object for
 * JSONObject.
 */
using System.Text.Json.Nodes;

namespace LannoLin.JSON
{
    /// <summary>
    /// A parsed JSON value; ToString gives its JSON text. The parsing is the framework's.
    /// </summary>
    public class JSONValue
    {
        protected JsonNode node;

        public JSONValue(JsonNode node)
        {
            this.node = node;
        }

        public override string ToString()
        {
            return node == null ? "null" : node.ToJsonString();
        }
    }

    public class JSONArray : JSONValue
    {
        JSONArray(JsonNode node) : base(node) { }

        public static JSONArray Parse(string text)
        {
            return new JSONArray(JsonNode.Parse(text));
        }

        public JSONValue this[int index]
        {
            get { return new JSONValue(node.AsArray()[index]); }
        }
    }

    public class JSONObject : JSONValue
    {
        JSONObject(JsonNode node) : base(node) { }

        public static JSONObject Parse(string text)
        {
            return new JSONObject(JsonNode.Parse(text));
        }

        public JSONValue GetValue(string key)
        {
            // A missing key also gives a null node, so its ToString is "null", the same as a JSON
            // null.
            return new JSONValue(node.AsObject()[key]);
        }
    }
}
