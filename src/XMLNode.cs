/*
 * A hashtable-backed XML tree that is read with '>'-separated paths through named keys and list
 * indexes.
 */
using System.Collections;

public class XMLNode : Hashtable
{
    public XMLNodeList GetNodeList(string path)
    {
        return this.GetObject(path) as XMLNodeList;
    }

    public XMLNode GetNode(string path)
    {
        return this.GetObject(path) as XMLNode;
    }

    /// <summary>
    /// Returns null when the path leads to a missing key or to a value that is not a string.
    /// </summary>
    public string GetValue(string path)
    {
        return this.GetObject(path) as string;
    }

    /// <summary>
    /// Each segment is a key, except that the segment after a key holding a list is an integer
    /// index into that list. For "items&gt;0&gt;name", "items" gives a list, "0" selects element 0,
    /// and "name" is read from that node. A value that is not a list, including null for a missing
    /// key, ends the walk at once and is returned. If the path ends on a list, the list is
    /// returned; if it ends on an index, the selected node is returned.
    /// </summary>
    private object GetObject(string path)
    {
        string[] array = path.Split(new char[]
        {
            '>'
        });
        XMLNode xmlnode = this;
        XMLNodeList xmlnodeList = null;
        bool flag = false;
        object obj;
        for (int i = 0; i < array.Length; i++)
        {
            if (flag)
            {
                // int.Parse throws on a segment that is not a number, and an index past the end of
                // the list throws ArgumentOutOfRangeException.
                xmlnode = (XMLNode)xmlnodeList[int.Parse(array[i])];
                obj = xmlnode;
                flag = false;
            }
            else
            {
                obj = xmlnode[array[i]];
                if (obj is ArrayList)
                {
                    // The explicit cast throws InvalidCastException if the stored list is a plain
                    // ArrayList rather than an XMLNodeList.
                    xmlnodeList = (XMLNodeList)(obj as ArrayList);
                    flag = true;
                }
                else
                {
                    return obj;
                }
            }
        }
        if (flag)
        {
            return xmlnodeList;
        }
        return xmlnode;
    }
}
