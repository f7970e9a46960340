using System;

namespace UtilLib
{
  /// <summary>
  /// Zusammenfassung für HtmlEnc.
  /// </summary>
  public class HtmlEnc
  {
    /// <summary>
    /// Konvertiert einen Text String in ein HTML tauglichen
    /// </summary>
    /// <param name="inString">Der Eingangsstring</param>
    /// <returns>Der Ausgangsstring</returns>
    public static string toHtml(string inString)
    {
      // The input must not be null. Markup characters are escaped first, so the text shows as
      // written and adds no markup of its own.
      string outString = inString.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
      outString = outString.Replace("Ö", "&Ouml;");
      outString = outString.Replace("ö", "&ouml;");
      outString = outString.Replace("ä", "&auml;");
      outString = outString.Replace("Ä", "&Auml;");
      outString = outString.Replace("ü", "&uuml;");
      outString = outString.Replace("Ü", "&Uuml;");
      outString = outString.Replace("ß", "&szlig;");
      // Newlines become <br/>, and a tab becomes three non-breaking spaces. fromHtml reverses
      // neither of these, nor ß.
      outString = outString.Replace("\n", "<br/>");
      outString = outString.Replace("\t", "&nbsp;&nbsp;&nbsp;");
      return outString;
    }

    /// <summary>
    /// Konvertiert einen Text String aus HTML tauglichen
    /// </summary>
    /// <param name="inString">Der Eingangsstring</param>
    /// <returns>Der Ausgangsstring</returns>
    public static string fromHtml(string inString)
    {
      // This reverses only the six umlaut entities produced by toHtml.
      string outString = inString.Replace("&Ouml;", "Ö");
      outString = outString.Replace("&ouml;", "ö");
      outString = outString.Replace("&Auml;", "Ä");
      outString = outString.Replace("&auml;", "ä");
      outString = outString.Replace("&Uuml;", "Ü");
      outString = outString.Replace("&uuml;", "ü");
      return outString;
    }

    /// <summary>
    /// Konvertiert einen Text String aus HTML tauglichen
    /// </summary>
    /// <param name="inString">Der Eingangsstring</param>
    /// <returns>Der Ausgangsstring</returns>
    public static string fixUTF8(string inString)
    {
      // &amp; is decoded after &lt; and &gt;, so "&amp;lt;" ends up as "&lt;" and not as "<".
      string outString = inString.Replace("&lt;", "<");
      outString = outString.Replace("&gt;", ">");
      outString = outString.Replace("&amp;", "&");
      return outString;
    }
  }
}
