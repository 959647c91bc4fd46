using System;

/// <summary>
/// Simple forward-only xml parser.
/// This is a replacement for the .NET XmlReader, which isn't available on iPhone and the Wii.
/// It doesn't parse all xml features (e.g. xml declaration is read as an element).
/// Sometimes the content is returned concatenated (when there are formatting characters in xml content).
/// However, it's probably good enough for most purposes.
/// </summary>
public class TinyXmlReader
{
    private string xmlString = String.Empty;
    private int idx = 0;

    public string tagName = String.Empty;
    public string content = String.Empty;

    public bool isOpeningTag = false;

    /// <summary>
    /// Parses forward only; each Read moves past one tag.
    /// </summary>
    public TinyXmlReader(string newXmlString)
    {
        xmlString = newXmlString;
    }

    private int IndexOf(char _c, int _i)
    {
        for (int i = _i; i < xmlString.Length; i++)
        {
            if (xmlString[i] == _c)
                return i;
        }
        return -1;
    }

    public bool Read()
    {
        // Once idx is -1 the search is skipped, so every later Read returns false.
        if (idx > -1)
            idx = xmlString.IndexOf("<", idx);
        if (idx == -1)
            return false;
        // Skips the '<' so the tag name starts at idx.
        idx++;

        // Find end of <tag>
        int idxEnd = this.IndexOf('>', idx);
        // Does tag have attributes
        int idxAttrEnd = this.IndexOf(' ', idx);

        // Ignore attributes
        if (idxAttrEnd == -1 || idxEnd < idxAttrEnd)
            idxAttrEnd = idxEnd;

        // Error, no end found
        if (idxEnd == -1)
            return false;

        tagName = xmlString.Substring(idx, (idxAttrEnd - idx));
        // idx now points at '>', so content starts at idx + 1.
        idx = idxEnd;

        // if end tag remove the closing trace
        if (tagName.StartsWith("/"))
        {
            isOpeningTag = false;
            tagName = tagName.Remove(0, 1);
        }
        else
        {
            isOpeningTag = true;
        }

        if (isOpeningTag)
        {
            int contentEnd = xmlString.IndexOf("<", idx);
            // Error, no end found
            if (contentEnd == -1)
                return false;

            // Content is the trimmed text up to the next '<'; for "<a> hi </a>" it is "hi". A
            // closing tag keeps the content of the previous opening tag.
            content = xmlString.Substring(idx + 1, contentEnd - idx - 1);
            content = content.Trim();
        }
       

        return true;
    }

    /// <summary>
    /// Returns false at the closing tag named endingTag, so a caller can loop over one element's
    /// children.
    /// </summary>
    public bool Read(string endingTag)
    {
        bool result = this.Read();
        if (tagName == endingTag && !isOpeningTag)
            result = false;

        return result;
    }
}
