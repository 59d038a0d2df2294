/*
 * Extension methods on JSONNode read typed values with defaults, write values only when they
 * differ from those defaults, and fetch child nodes or arrays, returning null when absent.
 * Presence is decided by has, which compares the indexer result with null. Writers skip zero,
 * false, empty strings and floats within 0.01 of zero. A skipped key reads back as the
 * one-argument reader's default: 0, false or an empty string. Clone and DataString both go through
 * the node's JSON text.
 */
using System;

static class CGJSONHelper
{
	public static bool has(this JSONNode ANode, string name) 
	{
		JSONNode node = ANode[name];
		return node != null;
	}

	public static bool isNull(this JSONNode ANode, string name)
	{
		return ! has(ANode, name);
	}

    public static int readInt(this JSONNode ANode, string name, int defValue)
    {
        if (has(ANode, name))
        {
            // A present key is converted through AsInt; the default is used only when the key is
            // absent.
            return ANode[name].AsInt;
        }
        return defValue;
    }

    public static int readInt(this JSONNode ANode, string name)
    {
        // The defaults of the one-argument readers match the values the writers leave out.
        return readInt(ANode, name, 0);
    }


	public static float readFloat(this JSONNode ANode, string name, float defValue)
	{
		if (has(ANode, name))
		{
			return ANode[name].AsFloat;
		}
		return defValue;
	}

	public static float readFloat(this JSONNode ANode, string name)
	{
		return readFloat(ANode, name, 0);
	}

    public static bool readBoolean(this JSONNode ANode, string name, bool defValue)
    {
        if (has(ANode, name))
        {
            return ANode[name].AsBool;
        }
        return defValue;
    }
	public static bool readBoolean(this JSONNode ANode, string name)
    {
        return readBoolean(ANode, name, false);
    }

	public static string readString(this JSONNode ANode, string name, string defValue)
    {
        if (has(ANode, name))
        {
			// The node converts implicitly to its string value.
			return ANode[name];
        }
        return defValue;
    }

	public static string readString(this JSONNode ANode, string name)
    {
		return readString(ANode, name, string.Empty);
    }

	public static void writeFloat(this JSONNode ANode, string name, float value)
	{
		// Example: 0.005 is not written, and readFloat without a default then returns 0.
		if (Math.Abs(value) > 0.01)
		{
			ANode.Add(name, new JSONData(value));
		}
	}
	
	public static void writeInt(this JSONNode ANode, string name, int value)
    {
        if (value != 0)
        {
            ANode.Add(name,new JSONData(value));
        }
    }

    public static void writeBoolean(this JSONNode ANode, string name, bool value)
    {
        if (value)
        {
            ANode.Add(name, new JSONData(value));
        }
    }

    public static void writeString(this JSONNode ANode, string name, string value)
    {
        if (value != string.Empty)
        {
            ANode.Add(name, new JSONData(value));
        }
    }

    public static JSONNode getJSONNode(this JSONNode ANode, string name)
    {
        if (has(ANode , name))
        {
            return ANode[name];
        }
        return null;
    }
    public static JSONArray getJSONArray(this JSONNode ANode, string name)
    {

        // A key that exists but holds something other than an array also gives null.
        if ((has(ANode, name) && ANode[name] is JSONArray))
        {
            return ANode[name] as JSONArray;
        }
        return null;
    }

    public static JSONNode Clone(this JSONNode ANode)
    {
        // Deep copy by serializing to text and parsing it again, so the result shares nothing with
        // the source.
        return JSONNode.Parse(ANode.ToString()); 
    }

    public static string DataString(this JSONNode ANode)
    {
        return ANode.ToString(); 
    }
}
