/*
 * Builds three static bitmaps, each marking a set of XmlNodeType values: a type is in a set when
 * bit 1 << (int)type is set.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

namespace System.Xml
{
	public abstract class XmlReader
	{
		/// <summary>
		/// Holds the Text, CDATA, Whitespace and SignificantWhitespace node types.
		/// </summary>
		private static uint IsTextualNodeBitmap;
		private static uint CanReadContentAsBitmap;
		private static uint HasValueBitmap;

		/// <summary>
		/// The runtime runs this once, before any static member is used, so the bitmaps are filled
		/// before they can be read.
		/// </summary>
		static XmlReader ()
		{
			// IsTextualNode
			IsTextualNodeBitmap = (uint)(1 << (int)XmlNodeType.Text | 1 << (int)XmlNodeType.CDATA | 1 << (int)XmlNodeType.Whitespace | 1 << (int)XmlNodeType.SignificantWhitespace);

			// CanReadContentAs
			CanReadContentAsBitmap = (uint)(1 << (int)XmlNodeType.Attribute | 1 << (int)XmlNodeType.Text | 1 << (int)XmlNodeType.CDATA | 1 << (int)XmlNodeType.Comment | 1 << (int)XmlNodeType.Whitespace | 1 << (int)XmlNodeType.SignificantWhitespace);

			// HasValue
			HasValueBitmap = (uint)(1 << (int)XmlNodeType.Attribute | 1 << (int)XmlNodeType.Text | 1 << (int)XmlNodeType.CDATA | 1 << (int)XmlNodeType.Comment | 1 << (int)XmlNodeType.Whitespace | 1 << (int)XmlNodeType.SignificantWhitespace);
		}
	}
}
