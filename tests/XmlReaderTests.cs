using System;
using System.Reflection;
using System.Xml;
using Xunit;

public class XmlReaderTests
{
    /// <summary>A mask of the shipped XmlReader (its assembly is SystemXml, not the framework's).</summary>
    private static uint Mask(string name) => (uint)Type.GetType("System.Xml.XmlReader, SystemXml")
        .GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

    private static uint Bits(params XmlNodeType[] types)
    {
        uint bits = 0;
        foreach (var type in types) bits |= 1u << (int)type;
        return bits;
    }

    [Fact]
    public void EachMaskHoldsOnlyTheNodeTypesOfItsGroup()
    {
        var text = new[] { XmlNodeType.Text, XmlNodeType.CDATA, XmlNodeType.Whitespace, XmlNodeType.SignificantWhitespace };
        Assert.Equal(Bits(text), Mask("IsTextualNodeBitmap"));
        // An element's content is read with the element methods, so Element is not in the group.
        Assert.Equal(Bits(text) | Bits(XmlNodeType.Attribute, XmlNodeType.Comment), Mask("CanReadContentAsBitmap"));
        Assert.Equal(Bits(text) | Bits(XmlNodeType.Attribute, XmlNodeType.Comment), Mask("HasValueBitmap"));
    }
}
