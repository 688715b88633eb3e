/*
 * Loads named import/export formats from an XML format file and builds readers and writers for
 * delimited or fixed-width text files from them. The constructor fills Formats through
 * ReadFormats. CreateReader and CreateWriter then find a format by exact name with GetFormat,
 * change the file name to the format's extension, open the file, and set up columns, quoting,
 * trimming and comment handling from the format's settings. Both return null when setup fails, and
 * the format out parameter may still be set in that case. MergeFormats is a separate static step
 * that copies formats, by name, from one format file into another that lacks them.
 */
using VelriFen.ImportExport.Helper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace VelriFen.ImportExport
{
  public class ImportExport
  {
    /// <summary>
    /// Holds the formats parsed by the constructor. It stays an empty list when the file is missing
    /// or yields no valid format.
    /// </summary>
    public List<ImportExportFormat> Formats;
    /// <summary>
    /// formatFile may be null, empty or point to a missing file; then no format is loaded and no
    /// exception is thrown.
    /// </summary>
    public ImportExport(string formatFile)
    {
      Formats = new List<ImportExportFormat>();
      if (!string.IsNullOrEmpty(formatFile) && File.Exists(formatFile))
        ReadFormats(formatFile);
    }

    /// <summary>
    /// Returns the first format whose Name equals formatName exactly, using an ordinal,
    /// case-sensitive comparison. It returns null for a null or empty name or when nothing matches.
    /// </summary>
    public ImportExportFormat GetFormat(string formatName)
    {
      ImportExportFormat ret = null;
      if (!string.IsNullOrEmpty(formatName))
      {
        foreach (ImportExportFormat format in Formats)
        {
          if (format.Name.Equals(formatName))
          {
            ret = format;
            break;
          }
        }
      }
      return ret;
    }

    /// <summary>
    /// Opens fileName for writing with the format's encoding, overwriting any existing file. When
    /// UseHeader is set, the returned writer has already written the header line. fileName is
    /// passed by ref because it may be rewritten to carry the format's extension, so callers must
    /// use the updated value. Returns null for empty arguments, an unknown format, or when opening
    /// or header writing throws; in that last case format is still set.
    /// </summary>
    public ITextRecordWriter CreateWriter(string formatName, ref string fileName, out ImportExportFormat format)
    {
      format = null;
      if (string.IsNullOrEmpty(formatName) || string.IsNullOrEmpty(fileName))
        return null;

      ITextRecordWriter writer = null;

      format = GetFormat(formatName);

      if (format != null)
      {
        // Example with Extension ".csv": "data.txt" becomes "data.csv" through ChangeExtension,
        // "data" becomes "data.csv" by appending, and "data.csv" is left unchanged. The appending
        // branch adds Extension verbatim, so the extension must carry its own dot.
        if (!fileName.EndsWith(format.Extension))
        {
          if (Path.HasExtension(fileName))
            fileName = Path.ChangeExtension(fileName, format.Extension);
          else
            fileName = fileName + format.Extension;
        }

        if (format.FormatType == eImportExportFormatType.ImportExportDelimited)
        {
          DelimitedRecordWriter delimitedWriter = null;
          try
          {
            // The false argument overwrites instead of appending. InvariantCulture keeps value
            // formatting independent of the machine's regional settings.
            delimitedWriter = new DelimitedRecordWriter(new StreamWriter(fileName, false, format.Encoder));
            delimitedWriter.Culture = CultureInfo.InvariantCulture;
            delimitedWriter.DelimiterCharacter = format.Delimiter;
            delimitedWriter.QuoteCharacter = format.QuoteChar;
            delimitedWriter.QuoteEscapeCharacter = format.EscapeQuoteChar;
            delimitedWriter.FieldTrimmingOptions = format.Trimming ? TrimmingOptions.All : TrimmingOptions.None;
            delimitedWriter.CommentCharacter = format.CommentChar;

            if (format.UseHeader)
            {
              // When QuoteHeader is false, the quote character is set to '\0' while the header
              // names are written. The configured quote character is restored right after the
              // header, so data records use it as usual.
              if (!format.QuoteHeader)
                delimitedWriter.QuoteCharacter = '\0';
              delimitedWriter.WriteRecordStart();
              foreach (ImportExportField field in format.Fields)
              {
                delimitedWriter.WriteField(field.Name);
              }
              delimitedWriter.WriteRecordEnd();
              delimitedWriter.QuoteCharacter = format.QuoteChar;
            }
          }
          catch
          {
            // Any failure disposes the partly built writer, and the method returns null instead of
            // rethrowing. If the StreamWriter itself could not be created, there is nothing to
            // dispose.
            if (delimitedWriter != null)
              (delimitedWriter as IDisposable).Dispose();
            delimitedWriter = null;
          }
          writer = delimitedWriter;
        }
        else
        {
          FixedWidthRecordWriter fixedWriter = null;
          try
          {
            fixedWriter = new FixedWidthRecordWriter(new StreamWriter(fileName, false, format.Encoder));
            fixedWriter.Culture = CultureInfo.InvariantCulture;
            fixedWriter.FieldTrimmingOptions = format.Trimming ? TrimmingOptions.All : TrimmingOptions.None;
            fixedWriter.CommentCharacter = format.CommentChar;
            foreach (ImportExportField field in format.Fields)
            {
              // Each field becomes a string column at its StartPos with its Length, so the
              // fixed-width layout comes entirely from the field definitions. Padding character is
              // copied from the field, and any alignment other than Left maps to Right.
              FixedWidthRecordColumn column = new FixedWidthRecordColumn(field.Name, typeof(string), string.Empty, field.StartPos, field.Length);
              column.PaddingCharacter = field.PadChar;
              column.ValueAlignment = field.Align == eImportExportAlignment.Left ? RecordColumnAlignment.Left : RecordColumnAlignment.Right;
              column.TrimPadding = format.Trimming;
              fixedWriter.Columns.Add(column);
            }

            // Header names go through the same columns as data, so they are laid out by each
            // field's StartPos and Length.
            if (format.UseHeader)
            {
              fixedWriter.WriteRecordStart();
              foreach (ImportExportField field in format.Fields)
              {
                fixedWriter.WriteField(field.Name);
              }
              fixedWriter.WriteRecordEnd();
            }
          }
          catch
          {
            if (fixedWriter != null)
              (fixedWriter as IDisposable).Dispose();
            fixedWriter = null;
          }
          writer = fixedWriter;
        }
      }
      return writer;
    }

    /// <summary>
    /// Works like CreateWriter but for reading, with the same name checks and extension rewriting;
    /// fileName is updated by ref, so the file actually opened may differ from the one passed. The
    /// StreamReader detects the encoding from a byte order mark and otherwise uses the format's
    /// encoding. Missing fields are returned as null, and lines that fail to parse are skipped
    /// instead of ending the read.
    /// </summary>
    public ITextRecordReader CreateReader(string formatName, ref string fileName, out ImportExportFormat format)
    {
      format = null;
      if (string.IsNullOrEmpty(formatName) || string.IsNullOrEmpty(fileName))
        return null;

      ITextRecordReader reader = null;

      format = GetFormat(formatName);

      if (format != null)
      {
        if (!fileName.EndsWith(format.Extension))
        {
          if (Path.HasExtension(fileName))
            fileName = Path.ChangeExtension(fileName, format.Extension);
          else
            fileName = fileName + format.Extension;
        }
        if (format.FormatType == eImportExportFormatType.ImportExportDelimited)
        {
          DelimitedRecordReader delimitedReader = null;
          try
          {
            delimitedReader = new DelimitedRecordReader(new StreamReader(fileName, format.Encoder, true));
            delimitedReader.Culture = CultureInfo.InvariantCulture;
            delimitedReader.DelimiterCharacter = format.Delimiter;
            delimitedReader.QuoteCharacter = format.QuoteChar;
            delimitedReader.QuoteEscapeCharacter = format.EscapeQuoteChar;
            delimitedReader.TrimWhiteSpaces = format.Trimming;
            delimitedReader.CommentCharacter = format.CommentChar;
            delimitedReader.AdvancedEscapingEnabled = format.AdvancedEscapingEnabled;
            delimitedReader.MissingFieldAction = MissingRecordFieldAction.ReturnNullValue;
            delimitedReader.ParseErrorAction = ParseErrorAction.SkipToNextLine;
            delimitedReader.SkipEmptyLines = true;

            // Columns are registered by field name only, in the order of format.Fields.
            foreach (ImportExportField field in format.Fields)
            {
              DelimitedRecordColumn column = new DelimitedRecordColumn(field.Name);
              delimitedReader.Columns.Add(column);
            }

            // With UseHeader, the first line must be readable as column headers. Otherwise the
            // thrown exception is caught below, the reader is disposed and null is returned, so an
            // empty file also yields null.
            if (format.UseHeader && !delimitedReader.ReadColumnHeaders())
              throw new Exception("Invalid Document.");
          }
          catch
          {
            if (delimitedReader != null)
              (delimitedReader as IDisposable).Dispose();
            delimitedReader = null;
          }
          reader = delimitedReader;
        }
        else
        {
          FixedWidthRecordReader fixedReader = null;
          try
          {
            fixedReader = new FixedWidthRecordReader(new StreamReader(fileName, format.Encoder, true));
            fixedReader.Culture = CultureInfo.InvariantCulture;
            fixedReader.MissingFieldAction = MissingRecordFieldAction.ReturnNullValue;
            fixedReader.ParseErrorAction = ParseErrorAction.SkipToNextLine;
            fixedReader.SkipEmptyLines = true;
            fixedReader.CommentCharacter = format.CommentChar;
            foreach (ImportExportField field in format.Fields)
            {
              FixedWidthRecordColumn column = new FixedWidthRecordColumn(field.Name, typeof(string), string.Empty, field.StartPos, field.Length);
              column.PaddingCharacter = field.PadChar;
              column.ValueAlignment = field.Align == eImportExportAlignment.Left ? RecordColumnAlignment.Left : RecordColumnAlignment.Right;
              column.TrimPadding = format.Trimming;
              fixedReader.Columns.Add(column);
            }

            // Fixed-width files get no header parsing. The header line is consumed by reading it
            // as an ordinary record and discarding it, and an empty file makes Read fail so the
            // method returns null.
            if (format.UseHeader && !fixedReader.Read())
              throw new Exception("Invalid Document.");
          }
          catch
          {
            if (fixedReader != null)
              (fixedReader as IDisposable).Dispose();
            fixedReader = null;
          }
          reader = fixedReader;
        }
      }

      return reader;
    }

    /// <summary>
    /// Parses the format file with forward-only XmlReader subtrees: first Formats, then each
    /// non-empty Format element, then its field, Mappings and Options children. Comments,
    /// processing instructions and whitespace are skipped, and character checking is off. Every
    /// level swallows exceptions, so a broken part silently stops parsing of that part. Formats is
    /// replaced only when at least one complete format was built.
    /// </summary>
    private void ReadFormats(string formatFile)
    {
      try
      {
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.IgnoreComments = true;
        settings.IgnoreProcessingInstructions = true;
        settings.IgnoreWhitespace = true;
        settings.CheckCharacters = false;
        using (XmlReader reader = XmlReader.Create(formatFile, settings))
        {
          try
          {
            List<ImportExportFormat> formats = new List<ImportExportFormat>();
            // Accepts the Formats element either at the current node or anywhere later in the
            // document.
            if ((reader.IsStartElement("Formats") || reader.ReadToFollowing("Formats")))
            {
              // ReadSubtree confines the loop to the Formats element. Closing a subtree reader
              // leaves its parent on the subtree's end tag, which is why each nested level below
              // calls Read on its parent after closing the child.
              XmlReader formatsReader = reader.ReadSubtree();
              if (formatsReader != null)
              {
                // Moves the subtree reader onto the Formats element itself; the loop then walks
                // its descendants.
                formatsReader.Read();
                while (!formatsReader.EOF)
                {
                  // An empty Format element has no fields, so it falls to the skip branch.
                  if (!formatsReader.IsEmptyElement && formatsReader.IsStartElement("Format"))
                  {
                    string formatName = formatsReader.GetAttribute("Name");
                    string formatExtension = formatsReader.GetAttribute("Extension");
                    string formatQuoteChar = formatsReader.GetAttribute("QuoteChar");
                    string formatEscapeQuoteChar = formatsReader.GetAttribute("EscapeQuoteChar");
                    string formatDelimiter = formatsReader.GetAttribute("Delimiter");
                    string formatEncode = formatsReader.GetAttribute("Encode");
                    string formatType = formatsReader.GetAttribute("FormatType");
                    string formatUseHeader = formatsReader.GetAttribute("UseHeader");
                    string formatCommentChar = formatsReader.GetAttribute("CommentChar");
                    string formatQuoteHeader = formatsReader.GetAttribute("QuoteHeader");
                    string formatTrimming = formatsReader.GetAttribute("Trimming");
                    string formatInternalName = formatsReader.GetAttribute("InternalName");
                    string formatImportType = formatsReader.GetAttribute("ImportType");
                    string formatAdvancedEscaping = formatsReader.GetAttribute("AdvancedEscaping");

                    List<ImportExportField> fields = new List<ImportExportField>();
                    List<ImportExportMapping> mappings = new List<ImportExportMapping>();
                    Dictionary<string, string> customizations = new Dictionary<string, string>();
                    XmlReader formatSubTreeReader = formatsReader.ReadSubtree();
                    try
                    {
                      // The new subtree reader starts before the Format element. ReadToFollowing
                      // puts it on that element, and the loop then scans the element's
                      // descendants.
                      if (formatSubTreeReader != null && !formatSubTreeReader.IsEmptyElement)
                      {
                        formatSubTreeReader.ReadToFollowing("Format");
                        while (!formatSubTreeReader.EOF)
                        {
                          // ReadElementContentAsString returns the field's text and moves past its
                          // end tag, so this branch needs no extra Read. A field is kept only with
                          // a non-empty Name and non-empty text; the other attributes may be null
                          // and are passed on unchanged.
                          if (formatSubTreeReader.IsStartElement() && formatSubTreeReader.Name == "field")
                          {
                            string fieldName = formatSubTreeReader.GetAttribute("Name");
                            string fieldProperty = formatSubTreeReader.GetAttribute("Property");
                            string fieldStartPos = formatSubTreeReader.GetAttribute("StartPos");
                            string fieldLength = formatSubTreeReader.GetAttribute("Length");
                            string fieldPadChar = formatSubTreeReader.GetAttribute("PadChar");
                            string fieldAlign = formatSubTreeReader.GetAttribute("Align");
                            string fieldType = formatSubTreeReader.GetAttribute("Type");
                            string fieldValue = formatSubTreeReader.ReadElementContentAsString();
                            if (!string.IsNullOrEmpty(fieldName) && !string.IsNullOrEmpty(fieldValue))
                            {
                              ImportExportField field = new ImportExportField(fieldName, fieldProperty, fieldStartPos, fieldLength, fieldPadChar, fieldType, fieldAlign, fieldValue);
                              fields.Add(field);
                            }
                          }
                          else if (formatSubTreeReader.IsStartElement() && formatSubTreeReader.Name == "Mappings")
                          {
                            XmlReader mappingsSubTreeReader = formatsReader.ReadSubtree();
                            try
                            {
                              if (mappingsSubTreeReader != null)
                              {
                                mappingsSubTreeReader.Read();
                                while (!mappingsSubTreeReader.EOF)
                                {
                                  // Each non-empty Mapping element is read through its own
                                  // subtree. Its Field children need a MapTo attribute, but their
                                  // text may be empty.
                                  if (!mappingsSubTreeReader.IsEmptyElement && mappingsSubTreeReader.IsStartElement("Mapping"))
                                  {
                                    string mappingName = mappingsSubTreeReader.GetAttribute("Name");
                                    List<ImportExportFieldMapping> fieldMappings = new List<ImportExportFieldMapping>();
                                    XmlReader mappingSubTreeReader = mappingsSubTreeReader.ReadSubtree();
                                    try
                                    {
                                      if (mappingSubTreeReader != null && !mappingSubTreeReader.IsEmptyElement)
                                      {
                                        mappingSubTreeReader.ReadToFollowing("Field");
                                        while (!mappingSubTreeReader.EOF)
                                        {
                                          if (mappingSubTreeReader.IsStartElement() && mappingSubTreeReader.Name == "Field")
                                          {
                                            string fieldNameMap = mappingSubTreeReader.GetAttribute("MapTo");

                                            string fieldValueMap = mappingSubTreeReader.ReadElementContentAsString();
                                            if (!string.IsNullOrEmpty(fieldNameMap))
                                            {
                                              fieldMappings.Add(new ImportExportFieldMapping(fieldNameMap, fieldValueMap));
                                            }
                                          }
                                          else
                                          {
                                            mappingSubTreeReader.Read();
                                          }
                                        }
                                      }
                                    }
                                    catch { }
                                    finally
                                    {
                                      if (mappingSubTreeReader != null)
                                        mappingSubTreeReader.Close();
                                      // After the Mapping subtree closes, this Read steps off the
                                      // Mapping end tag to the next sibling.
                                      mappingsSubTreeReader.Read();
                                    }

                                    // A mapping is kept only when it has a name and at least one
                                    // field mapping.
                                    if (!string.IsNullOrEmpty(mappingName) && fieldMappings.Count > 0)
                                    {
                                      ImportExportMapping mapping = new ImportExportMapping(mappingName);
                                      mapping.FieldMappings = fieldMappings;
                                      mappings.Add(mapping);
                                    }
                                  }
                                  else
                                  {
                                    // Other nodes are skipped, and NodeType None ends the loop
                                    // once the reader has nothing left.
                                    mappingsSubTreeReader.Read();
                                    if (mappingsSubTreeReader.NodeType == XmlNodeType.None)
                                      break;
                                  }
                                }
                              }
                            }
                            catch { }
                            finally
                            {
                              if (mappingsSubTreeReader != null)
                                mappingsSubTreeReader.Close();
                              formatSubTreeReader.Read();
                            }
                          }
                          else if (formatSubTreeReader.IsStartElement() && formatSubTreeReader.Name == "Options")
                          {
                            XmlReader optionsSubTreeReader = formatsReader.ReadSubtree();
                            try
                            {
                              if (optionsSubTreeReader != null)
                              {
                                optionsSubTreeReader.Read();
                                while (!optionsSubTreeReader.EOF)
                                {
                                  // An Option needs both a non-empty Name and a non-empty Value. A
                                  // repeated Name overwrites the earlier value.
                                  if (optionsSubTreeReader.IsStartElement("Option"))
                                  {
                                    string optionName = optionsSubTreeReader.GetAttribute("Name");
                                    string optionValue = optionsSubTreeReader.GetAttribute("Value");
                                    if (!string.IsNullOrEmpty(optionName) && !string.IsNullOrEmpty(optionValue))
                                    {
                                      customizations[optionName] = optionValue;
                                    }
                                  }
                                  optionsSubTreeReader.Read();
                                }
                              }
                            }
                            catch { }
                            finally
                            {
                              if (optionsSubTreeReader != null)
                                optionsSubTreeReader.Close();
                              formatSubTreeReader.Read();
                            }
                          }
                          else
                          {
                            formatSubTreeReader.Read();
                            if (formatSubTreeReader.NodeType == XmlNodeType.None)
                              break;
                          }
                        }
                      }
                    }
                    catch { }
                    finally
                    {
                      if (formatSubTreeReader != null)
                        formatSubTreeReader.Close();
                      // Moves formatsReader past the closed Format's end tag, so the outer loop
                      // sees the next sibling.
                      formatsReader.Read();
                    }

                    // A format is built only with a non-empty name and at least one field. Its
                    // string attributes are passed to ImportExportFormat as read, and are null
                    // when absent.
                    if (!string.IsNullOrEmpty(formatName) && fields.Count > 0)
                    {
                      ImportExportFormat format = new ImportExportFormat(formatName, formatExtension, formatQuoteChar, formatEscapeQuoteChar, formatDelimiter, formatEncode, formatType, formatUseHeader, formatCommentChar, formatQuoteHeader, formatTrimming, formatAdvancedEscaping);
                      format.Fields = fields;
                      format.Mappings = mappings;
                      if (!string.IsNullOrEmpty(formatInternalName))
                        format.InternalName = formatInternalName;
                      if (!string.IsNullOrEmpty(formatImportType))
                        format.ImportType = formatImportType;
                      // Options are applied after construction through Options.SetOption, one call
                      // per collected name.
                      if (customizations.Count > 0)
                      {
                        foreach (KeyValuePair<string, string> kv in customizations)
                        {
                          format.Options.SetOption(kv.Key, kv.Value);
                        }
                      }
                      if (GetFormat(format.Name) == null)
                        formats.Add(format);
                    }
                  }
                  else
                  {
                    formatsReader.Read();
                    if (formatsReader.NodeType == XmlNodeType.None)
                      break;
                  }
                }
                formatsReader.Close();
              }
            }
            // If nothing was parsed, Formats is left unchanged instead of being replaced with an
            // empty list.
            if (formats.Count > 0)
              Formats = formats;
          }
          catch { }
        }
      }
      catch { }
    }

    /// <summary>
    /// Copies each Format child of the source file into the target when the target has no format
    /// with the same Name, then rewrites the target indented in UTF-8. It does nothing when either
    /// file is missing or the source was last written before the target; equal times still merge.
    /// Any exception ends the merge silently, including a child without a Name attribute; if that
    /// happens before saving, the target file is untouched.
    /// </summary>
    public static void MergeFormats(string sourceFormatFile, string targetFormatFile)
    {
      if (!File.Exists(sourceFormatFile) || !File.Exists(targetFormatFile))
        return;

      try
      {
        if (File.GetLastWriteTime(sourceFormatFile) < File.GetLastWriteTime(targetFormatFile))
          return;
      }
      catch { return; }

      try
      {

        XmlDocument sourceDoc = null;
        using (XmlTextReader sourceReader = new XmlTextReader(sourceFormatFile))
        {
          // Clearing XmlResolver stops loading from resolving external entities or DTDs.
          sourceReader.XmlResolver = null;
          sourceDoc = new XmlDocument();
          sourceDoc.Load(sourceReader);
          sourceReader.Close();
        }
        if (sourceDoc == null)
          return;

        XmlDocument doc = null;
        using (XmlTextReader reader = new XmlTextReader(targetFormatFile))
        {
          reader.XmlResolver = null;
          doc = new XmlDocument();
          doc.Load(reader);
          reader.Close();
        }
        if (doc == null)
          return;

        // Selects the root element named Formats; copied formats are appended as its last
        // children.
        XmlNode targetNode = doc["Formats"];

        foreach (XmlNode sourceFormatNode in sourceDoc["Formats"].ChildNodes)
        {
          string srcFormatName = sourceFormatNode.Attributes["Name"].Value;
          bool alreadyinTarget = false;
          // Names are compared exactly and ordinally, and the scan stops at the first match.
          foreach (XmlNode targetFormatNode in targetNode.ChildNodes)
          {
            string targetFormatName = targetFormatNode.Attributes["Name"].Value;
            if (srcFormatName == targetFormatName)
            {
              alreadyinTarget = true;
              break;
            }
          }
          if (!alreadyinTarget)
          {
            // ImportNode deep-copies the source format with all its children into the target
            // document so it can be appended there.
            XmlNode insertNode = doc.ImportNode(sourceFormatNode, true);
            targetNode.AppendChild(insertNode);
          }
        }

        // The target file is overwritten in place with the merged document.
        using (XmlTextWriter writer = new XmlTextWriter(targetFormatFile, System.Text.Encoding.UTF8))
        {
          writer.Formatting = Formatting.Indented;
          doc.WriteTo(writer);
          writer.Close();
        }
      }
      catch { }
    }
  }
}
