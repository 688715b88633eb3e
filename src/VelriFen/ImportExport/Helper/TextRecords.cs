using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace VelriFen.ImportExport.Helper
{
  public enum TrimmingOptions
  {
    None = 0,
    All = 1
  }

  public enum RecordColumnAlignment
  {
    Left = 0,
    Right = 1
  }

  public enum MissingRecordFieldAction
  {
    ThrowException = 0,
    ReturnNullValue = 1
  }

  public enum ParseErrorAction
  {
    ThrowException = 0,
    SkipToNextLine = 1
  }

  /// <summary>
  /// Writes records field by field: WriteRecordStart, one WriteField a column, WriteRecordEnd.
  /// Disposing flushes and closes the text.
  /// </summary>
  public interface ITextRecordWriter : IDisposable
  {
    void WriteRecordStart();
    void WriteField(object value);
    void WriteRecordEnd();
  }

  /// <summary>
  /// Read moves to the next record and returns false at the end of the text; the indexers give
  /// the current record's values by column position or column name.
  /// </summary>
  public interface ITextRecordReader : IDisposable
  {
    bool Read();
    object this[int index] { get; }
    object this[string columnName] { get; }
  }

  /// <summary>
  /// A column's text is converted to DataType in the reader's culture; an empty text gives
  /// DefaultValue when the column has one.
  /// </summary>
  public class RecordColumn
  {
    public string Name;
    public Type DataType;
    public object DefaultValue;

    public RecordColumn(string name, Type dataType, object defaultValue)
    {
      Name = name;
      DataType = dataType;
      DefaultValue = defaultValue;
    }
  }

  public class DelimitedRecordColumn : RecordColumn
  {
    public DelimitedRecordColumn(string name)
      : base(name, typeof(string), null)
    {
    }
  }

  /// <summary>
  /// StartPosition counts from 0. A value is cut to Length and padded with PaddingCharacter on the
  /// side away from its alignment; TrimPadding takes that padding off again when reading.
  /// </summary>
  public class FixedWidthRecordColumn : RecordColumn
  {
    public int StartPosition;
    public int Length;
    public char PaddingCharacter;
    public RecordColumnAlignment ValueAlignment;
    public bool TrimPadding;

    public FixedWidthRecordColumn(string name, Type dataType, object defaultValue, int startPosition, int length)
      : base(name, dataType, defaultValue)
    {
      StartPosition = startPosition;
      Length = length;
      PaddingCharacter = ' ';
      ValueAlignment = RecordColumnAlignment.Left;
    }
  }

  /// <summary>
  /// Common part of the writers: the text target, the culture values are formatted in, trimming
  /// and the comment character.
  /// </summary>
  public abstract class TextRecordWriter : ITextRecordWriter
  {
    protected TextWriter _writer;
    public CultureInfo Culture;
    public TrimmingOptions FieldTrimmingOptions;
    public char CommentCharacter;

    protected TextRecordWriter(TextWriter writer)
    {
      _writer = writer;
      Culture = CultureInfo.CurrentCulture;
    }

    public abstract void WriteRecordStart();
    public abstract void WriteField(object value);
    public abstract void WriteRecordEnd();

    protected string ToText(object value)
    {
      string text = value == null ? string.Empty : value is IFormattable ? ((IFormattable)value).ToString(null, Culture) : value.ToString();
      return FieldTrimmingOptions == TrimmingOptions.All ? text.Trim() : text;
    }

    public void Dispose()
    {
      _writer.Dispose();
    }
  }

  /// <summary>
  /// A field holding the delimiter, the quote or escape character or a line break is written in
  /// quotes, each quote and escape character in it preceded by the escape character; so is a first
  /// field that starts with the comment character. A quote character of '\0' writes every field
  /// as it is.
  /// </summary>
  public class DelimitedRecordWriter : TextRecordWriter
  {
    public char DelimiterCharacter;
    public char QuoteCharacter;
    public char QuoteEscapeCharacter;
    private bool _firstField;

    public DelimitedRecordWriter(TextWriter writer)
      : base(writer)
    {
      DelimiterCharacter = ',';
      QuoteCharacter = '"';
      QuoteEscapeCharacter = '"';
    }

    public override void WriteRecordStart()
    {
      _firstField = true;
    }

    public override void WriteField(object value)
    {
      string text = ToText(value);
      if (!_firstField)
        _writer.Write(DelimiterCharacter);
      bool quote = QuoteCharacter != '\0' && (text.IndexOfAny(new char[] { DelimiterCharacter, QuoteCharacter, QuoteEscapeCharacter, '\r', '\n' }) >= 0
        || (_firstField && CommentCharacter != '\0' && text.Length > 0 && text[0] == CommentCharacter));
      _firstField = false;
      if (!quote)
      {
        _writer.Write(text);
        return;
      }
      _writer.Write(QuoteCharacter);
      foreach (char c in text)
      {
        if (c == QuoteCharacter || c == QuoteEscapeCharacter)
          _writer.Write(QuoteEscapeCharacter);
        _writer.Write(c);
      }
      _writer.Write(QuoteCharacter);
    }

    public override void WriteRecordEnd()
    {
      _writer.WriteLine();
    }
  }

  /// <summary>
  /// Fields are written in column order, each into its column's place on the line.
  /// </summary>
  public class FixedWidthRecordWriter : TextRecordWriter
  {
    public List<FixedWidthRecordColumn> Columns;
    private StringBuilder _record;
    private int _column;

    public FixedWidthRecordWriter(TextWriter writer)
      : base(writer)
    {
      Columns = new List<FixedWidthRecordColumn>();
    }

    public override void WriteRecordStart()
    {
      _record = new StringBuilder();
      _column = 0;
    }

    public override void WriteField(object value)
    {
      FixedWidthRecordColumn column = Columns[_column++];
      string text = ToText(value);
      if (text.Length > column.Length)
        text = text.Substring(0, column.Length);
      text = column.ValueAlignment == RecordColumnAlignment.Left ? text.PadRight(column.Length, column.PaddingCharacter) : text.PadLeft(column.Length, column.PaddingCharacter);
      // Places no column covers stay blank.
      if (_record.Length < column.StartPosition + column.Length)
        _record.Append(' ', column.StartPosition + column.Length - _record.Length);
      for (int i = 0; i < text.Length; i++)
        _record[column.StartPosition + i] = text[i];
    }

    public override void WriteRecordEnd()
    {
      _writer.WriteLine(_record.ToString());
    }
  }

  /// <summary>
  /// Common part of the readers. Lines that start with the comment character are passed over, and
  /// so are empty lines with SkipEmptyLines. A field the line does not reach is null with
  /// MissingRecordFieldAction.ReturnNullValue and an error otherwise; a record whose text does not
  /// parse is passed over with ParseErrorAction.SkipToNextLine and throws FormatException otherwise.
  /// </summary>
  public abstract class TextRecordReader<TColumn> : ITextRecordReader where TColumn : RecordColumn
  {
    protected TextReader _reader;
    private object[] _values;
    public CultureInfo Culture;
    public char CommentCharacter;
    public bool SkipEmptyLines;
    public MissingRecordFieldAction MissingFieldAction;
    public ParseErrorAction ParseErrorAction;
    public List<TColumn> Columns;

    protected TextRecordReader(TextReader reader)
    {
      _reader = reader;
      Culture = CultureInfo.CurrentCulture;
      Columns = new List<TColumn>();
    }

    /// <summary>
    /// The texts of the next record, one a column (null where the line ends before it), or null
    /// at the end of the text.
    /// </summary>
    protected abstract string[] ReadRecord();

    public bool Read()
    {
      while (true)
      {
        try
        {
          string[] texts = ReadRecord();
          if (texts == null)
          {
            _values = null;
            return false;
          }
          object[] values = new object[Columns.Count];
          for (int i = 0; i < values.Length; i++)
            values[i] = ToValue(Columns[i], texts[i]);
          _values = values;
          return true;
        }
        catch (FormatException) when (ParseErrorAction == ParseErrorAction.SkipToNextLine)
        {
        }
      }
    }

    public object this[int index]
    {
      get { return _values[index]; }
    }

    public object this[string columnName]
    {
      get { return _values[Columns.FindIndex(c => c.Name == columnName)]; }
    }

    private object ToValue(TColumn column, string text)
    {
      if (text == null)
      {
        if (MissingFieldAction == MissingRecordFieldAction.ReturnNullValue)
          return null;
        throw new InvalidDataException("Missing field " + column.Name + ".");
      }
      if (text.Length == 0 && column.DefaultValue != null)
        return column.DefaultValue;
      return Convert.ChangeType(text, column.DataType, Culture);
    }

    protected string ReadLine()
    {
      string line;
      while ((line = _reader.ReadLine()) != null)
      {
        if (SkipEmptyLines && line.Length == 0)
          continue;
        if (CommentCharacter != '\0' && line.Length > 0 && line[0] == CommentCharacter)
          continue;
        return line;
      }
      return null;
    }

    public void Dispose()
    {
      _reader.Dispose();
    }
  }

  /// <summary>
  /// A quoted field may hold the delimiter and line breaks. Inside quotes the escape character
  /// takes a following quote or escape character literally (a doubled quote when both are the
  /// same); with AdvancedEscapingEnabled it takes any following character literally, inside quotes
  /// or not. TrimWhiteSpaces trims unquoted fields. Columns are taken in field order, or by name
  /// after ReadColumnHeaders.
  /// </summary>
  public class DelimitedRecordReader : TextRecordReader<DelimitedRecordColumn>
  {
    public char DelimiterCharacter;
    public char QuoteCharacter;
    public char QuoteEscapeCharacter;
    public bool TrimWhiteSpaces;
    public bool AdvancedEscapingEnabled;
    private int[] _fieldIndexes;

    public DelimitedRecordReader(TextReader reader)
      : base(reader)
    {
      DelimiterCharacter = ',';
      QuoteCharacter = '"';
      QuoteEscapeCharacter = '"';
    }

    /// <summary>
    /// Reads the first record as the header; false when there is none or it lacks a column's name.
    /// </summary>
    public bool ReadColumnHeaders()
    {
      List<string> fields = ReadFields();
      if (fields == null)
        return false;
      int[] indexes = new int[Columns.Count];
      for (int i = 0; i < indexes.Length; i++)
      {
        indexes[i] = fields.IndexOf(Columns[i].Name);
        if (indexes[i] < 0)
          return false;
      }
      _fieldIndexes = indexes;
      return true;
    }

    protected override string[] ReadRecord()
    {
      List<string> fields = ReadFields();
      if (fields == null)
        return null;
      string[] texts = new string[Columns.Count];
      for (int i = 0; i < texts.Length; i++)
      {
        int field = _fieldIndexes == null ? i : _fieldIndexes[i];
        texts[i] = field < fields.Count ? fields[field] : null;
      }
      return texts;
    }

    private List<string> ReadFields()
    {
      string line = ReadLine();
      if (line == null)
        return null;
      List<string> fields = new List<string>();
      StringBuilder field = new StringBuilder();
      bool quoted = false;
      bool wasQuoted = false;
      int i = 0;
      while (true)
      {
        if (i == line.Length)
        {
          if (!quoted)
            break;
          // The quoted field goes on over the line break.
          line = _reader.ReadLine();
          if (line == null)
            throw new FormatException("Quoted field not closed.");
          field.Append(Environment.NewLine);
          i = 0;
          continue;
        }
        char c = line[i];
        if (c == QuoteEscapeCharacter && c != QuoteCharacter && i + 1 < line.Length
          && (AdvancedEscapingEnabled || (quoted && (line[i + 1] == QuoteCharacter || line[i + 1] == QuoteEscapeCharacter))))
        {
          field.Append(line[i + 1]);
          i += 2;
        }
        else if (quoted)
        {
          if (c == QuoteCharacter && QuoteEscapeCharacter == QuoteCharacter && i + 1 < line.Length && line[i + 1] == QuoteCharacter)
          {
            field.Append(c);
            i += 2;
            continue;
          }
          if (c == QuoteCharacter)
            quoted = false;
          else
            field.Append(c);
          i++;
        }
        else if (c == DelimiterCharacter)
        {
          fields.Add(EndField(field, wasQuoted));
          wasQuoted = false;
          i++;
        }
        else if (c == QuoteCharacter && QuoteCharacter != '\0' && field.ToString().Trim().Length == 0)
        {
          // A quote opens the field only at its start; spaces before it are dropped.
          field.Length = 0;
          quoted = true;
          wasQuoted = true;
          i++;
        }
        else
        {
          field.Append(c);
          i++;
        }
      }
      fields.Add(EndField(field, wasQuoted));
      return fields;
    }

    private string EndField(StringBuilder field, bool wasQuoted)
    {
      string text = field.ToString();
      field.Length = 0;
      return TrimWhiteSpaces && !wasQuoted ? text.Trim() : text;
    }
  }

  /// <summary>
  /// Each line is one record; a column's text is the part of the line at its place.
  /// </summary>
  public class FixedWidthRecordReader : TextRecordReader<FixedWidthRecordColumn>
  {
    public FixedWidthRecordReader(TextReader reader)
      : base(reader)
    {
    }

    protected override string[] ReadRecord()
    {
      string line = ReadLine();
      if (line == null)
        return null;
      string[] texts = new string[Columns.Count];
      for (int i = 0; i < texts.Length; i++)
      {
        FixedWidthRecordColumn column = Columns[i];
        if (column.StartPosition >= line.Length)
          continue;
        string text = line.Substring(column.StartPosition, Math.Min(column.Length, line.Length - column.StartPosition));
        if (column.TrimPadding)
          text = column.ValueAlignment == RecordColumnAlignment.Left ? text.TrimEnd(column.PaddingCharacter) : text.TrimStart(column.PaddingCharacter);
        texts[i] = text;
      }
      return texts;
    }
  }
}
