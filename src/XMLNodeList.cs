/*
 * An ArrayList of XMLNode used as a stack through Pop and Push.
 */
using System.Collections;

public class XMLNodeList : ArrayList
{
    /// <summary>
    /// Reads the last element, then removes the first element equal to it. Calling this on an empty
    /// list throws.
    /// </summary>
    public XMLNode Pop()
    {
        XMLNode xmlnode = null;
        xmlnode = (XMLNode)this[this.Count - 1];
        base.Remove(xmlnode);
        return xmlnode;
    }

    /// <summary>
    /// Appends the item and returns the new count, so the first push returns 1.
    /// </summary>
    public int Push(XMLNode item)
    {
        Add(item);
        return Count;
    }
}
