using System;
using System.Collections.Generic;
using System.Text;

namespace VelriFen.ImportExport
{
  public enum eImportExportFormatType
  {
    ImportExportDelimited = 0,
    ImportExportFixedWidth = 1
  }

  public enum eImportExportAlignment
  {
    Left = 0,
    Right = 1
  }

  /// <summary>
  /// One format of the format file, built from the attribute texts of its Format element. An
  /// attribute that is absent or does not parse keeps the default: comma delimiter, '"' as quote
  /// and as escape character, no comment character, UTF-8, delimited, no header.
  /// </summary>
  public class ImportExportFormat
  {
    public string Name;
    /// <summary>
    /// Includes the dot, e.g. ".csv"; CreateWriter and CreateReader put it on the file name.
    /// </summary>
    public string Extension;
    public char QuoteChar;
    public char EscapeQuoteChar;
    public char Delimiter;
    public Encoding Encoder;
    public eImportExportFormatType FormatType;
    public bool UseHeader;
    /// <summary>
    /// '\0' when the format has none, so no line is taken for a comment.
    /// </summary>
    public char CommentChar;
    public bool QuoteHeader;
    public bool Trimming;
    public bool AdvancedEscapingEnabled;
    public string InternalName;
    public string ImportType;
    public List<ImportExportField> Fields;
    public List<ImportExportMapping> Mappings;
    public ImportExportOptions Options;

    public ImportExportFormat(string name, string extension, string quoteChar, string escapeQuoteChar, string delimiter, string encode, string formatType, string useHeader, string commentChar, string quoteHeader, string trimming, string advancedEscaping)
    {
      Name = name;
      Extension = extension ?? string.Empty;
      QuoteChar = ToChar(quoteChar, '"');
      // Without its own escape character a quote is escaped by doubling it.
      EscapeQuoteChar = ToChar(escapeQuoteChar, QuoteChar);
      Delimiter = ToChar(delimiter, ',');
      Encoder = Encoding.UTF8;
      if (!string.IsNullOrEmpty(encode))
      {
        try
        {
          Encoder = Encoding.GetEncoding(encode);
        }
        catch { }
      }
      if (!Enum.TryParse(formatType, true, out FormatType))
        FormatType = eImportExportFormatType.ImportExportDelimited;
      bool.TryParse(useHeader, out UseHeader);
      CommentChar = ToChar(commentChar, '\0');
      bool.TryParse(quoteHeader, out QuoteHeader);
      bool.TryParse(trimming, out Trimming);
      bool.TryParse(advancedEscaping, out AdvancedEscapingEnabled);
      Fields = new List<ImportExportField>();
      Mappings = new List<ImportExportMapping>();
      Options = new ImportExportOptions();
    }

    internal static char ToChar(string value, char defaultValue)
    {
      return string.IsNullOrEmpty(value) ? defaultValue : value[0];
    }
  }

  /// <summary>
  /// One field element of a format; StartPos (counted from 0), Length, PadChar and Align only
  /// matter for fixed-width formats.
  /// </summary>
  public class ImportExportField
  {
    public string Name;
    public string Property;
    public int StartPos;
    public int Length;
    public char PadChar;
    public string Type;
    public eImportExportAlignment Align;
    public string Value;

    public ImportExportField(string name, string property, string startPos, string length, string padChar, string type, string align, string value)
    {
      Name = name;
      Property = property;
      int.TryParse(startPos, out StartPos);
      int.TryParse(length, out Length);
      PadChar = ImportExportFormat.ToChar(padChar, ' ');
      Type = type;
      if (!Enum.TryParse(align, true, out Align))
        Align = eImportExportAlignment.Left;
      Value = value;
    }
  }

  public class ImportExportMapping
  {
    public string Name;
    public List<ImportExportFieldMapping> FieldMappings;

    public ImportExportMapping(string name)
    {
      Name = name;
      FieldMappings = new List<ImportExportFieldMapping>();
    }
  }

  public class ImportExportFieldMapping
  {
    public string MapTo;
    public string Value;

    public ImportExportFieldMapping(string mapTo, string value)
    {
      MapTo = mapTo;
      Value = value;
    }
  }

  /// <summary>
  /// The Option elements of a format by name.
  /// </summary>
  public class ImportExportOptions : Dictionary<string, string>
  {
    public void SetOption(string name, string value)
    {
      this[name] = value;
    }
  }
}
