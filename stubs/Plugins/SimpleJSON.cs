// Stands in for SimpleJSON (JSON.Parse returning a JSONNode). A plain stand-in built on
// System.Text.Json, not SimpleJSON's code: only what the game reads (string indexer, Count).
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public static class JSON
	{
		// null for empty text or the JSON literal null; malformed text throws System.Text.Json.JsonException.
		public static JSONNode Parse(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
				return null;
			return JSONNode.Wrap(JsonNode.Parse(text));
		}
	}

	public class JSONNode
	{
		private readonly JsonNode node;

		private JSONNode(JsonNode node)
		{
			this.node = node;
		}

		internal static JSONNode Wrap(JsonNode node)
		{
			return node == null ? null : new JSONNode(node);
		}

		// The member's value; null when the key is absent, its value is null, or this is not an object.
		public JSONNode this[string key]
		{
			get
			{
				JsonObject obj = node as JsonObject;
				JsonNode value;
				if (obj == null || !obj.TryGetPropertyValue(key, out value))
					return null;
				return Wrap(value);
			}
		}

		// Members of an object, items of an array, 0 for any other value.
		public int Count
		{
			get
			{
				if (node is JsonObject)
					return ((JsonObject)node).Count;
				if (node is JsonArray)
					return ((JsonArray)node).Count;
				return 0;
			}
		}
	}
}
