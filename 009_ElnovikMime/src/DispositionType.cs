/*
 * Holds a Content-Disposition style body: a type word such as inline or attachment plus an ordered
 * list of Parameter objects. Parse splits the raw text with MimeTokenizer into the type atom and
 * ';'-separated name=value parameters. Assemble rebuilds the text from the type and each
 * parameter's own assembled string. The DType value is derived lazily from the type text by AsEnum
 * and cleared whenever that text changes. Filename is a cached view of the parameter named
 * filename, so parameter removal and reset both clear the cache.
 */
using System;

using Elnovik.Base;

using Elnovik.Mime;

namespace Elnovik.Mime
{
  public class DispositionType : FieldBody
  {
    public DispositionType()
      { mType            = "";
        mTypeEnum        = DType.Null;
        mFilename        = "";
        mNumParameters   = 0;
        // Room for ten parameters; _insertParameterAt doubles the array when it fills.
        mParameters      = new Parameter[10]; }
    public DispositionType(DispositionType other) : base(other)
      { mType            = other.mType;
        mTypeEnum        = other.mTypeEnum;
        mFilename        = other.mFilename;
        mNumParameters   = 0;
        mParameters      = new Parameter[10];
        // Parameters are copied as clones, so the new body owns its own list and becomes their
        // Parent.
        _copyParameters(other); }
    public DispositionType(ByteString bstr) : base(bstr)
      { mType            = "";
        mTypeEnum        = DType.Null;
        mFilename        = "";
        mNumParameters   = 0;
        mParameters      = new Parameter[10]; }
    public override Object   Clone() { return new DispositionType(this); }

    // TYPE
    public string Type
    { get { return mType; }
      // Clearing the enum makes the next AsEnum recompute it from the new text.
      set { mType = value;
            mTypeEnum = DType.Null;
            Modified = true; } }
    public DType AsEnum()
    {
      // DType.Null doubles as 'not yet computed'; StrToEnum leaves Null only for empty type text,
      // so an empty type is recomputed on every call.
      if (mTypeEnum == DType.Null)
        StrToEnum();
      return mTypeEnum;
    }
    public void FromEnum(DType type)
      { mTypeEnum = type;
        // Unknown and Null both write empty type text; a value without a case leaves the text
        // unchanged.
        EnumToStr();
        Modified = true; }
    public string Filename
    {
      get {
        // An empty mFilename means not looked up yet: the first parameter named 'filename',
        // compared case-insensitively, supplies the value, which is then cached.
        if (mFilename.Length == 0) {
          for (int i = 0; i < mNumParameters; ++i) {
            Parameter param = mParameters[i];
            if (0 == string.Compare(param.Name, "filename", true)) {
              mFilename = param.Value;
              break;
            }
          }
        }
        return mFilename;
      }
      set {
        mFilename = value;
        Parameter param;
        // An existing filename parameter gets the new value in place; otherwise a new one is
        // appended through AddParameter.
        for (int i = 0; i < mNumParameters; ++i) {
          param = mParameters[i];
          if (0 == string.Compare(param.Name, "filename", true)) {
            param.Value = mFilename;
            return;
          }
        }
        param = new Parameter();
        param.Name = "filename";
        param.Value = value;
        AddParameter(param);
        param = null;
      }
    }

    public override void Parse()
    {
      // Resets type, enum, filename cache and parameters before reading, so empty text, or text
      // that does not start with an atom, ends with no type and no parameters.
      mIsModified = false;
      mText = null;
      mType = "";
      mTypeEnum = DType.Null;
      mFilename = "";
      _deleteAllParameters();
      if (mString.Length > 0) {
        byte[] buf = mString.Data;
        int offset = mString.Offset;
        int lim = mString.Length;
        // The tokenizer works on absolute positions in the shared buffer, so positions are turned
        // back into offsets within mString by subtracting offset.
        MimeTokenizer tokenizer = new MimeTokenizer(buf, offset, offset+lim);
        int tokenType = tokenizer.ParseNext();
        if (tokenType == MimeTokenizer.ATOM) {
          int tokenBegin = tokenizer.TokenBegin;
          int tokenEnd = tokenizer.TokenEnd;
          mType = mString.Substring(tokenBegin-offset, tokenEnd-tokenBegin).ToString();
          ParseParameters(buf, offset, tokenizer);
        }
      }
    }
    public override void Assemble()
    {
      if (mIsModified) {
        mString = ByteString.Empty;
        mText = null;
        // With an empty type nothing is written: the string stays empty and the modified flag
        // stays set.
        if (mType.Length > 0) {
          ByteStringBuilder buffer = new ByteStringBuilder();
          buffer.Append(mType);
          // Each parameter is assembled first, then joined as '; ' plus its text.
          for (int i = 0; i < mNumParameters; ++i) {
            Parameter param = mParameters[i];
            param.Assemble();
            buffer.Append((byte)';');
            buffer.Append((byte)' ');
            buffer.Append(param.String);
          }
          mText   = buffer.ToByteString();
          mString = mText;
          // no need to recompose the value; String==Text
          MaybeFold();
          mIsModified = false;
        }
      }
    }

    // PARAMETERS
    public int NumParameters
      { get { return mNumParameters; } }
    public void  AddParameter(Parameter param)
      { if (param != null) { _addParameter(param); Modified = true; } }
    public void  DeleteAllParameters()
      { _deleteAllParameters(); Modified = true; }
    public Parameter  ParameterAt(int index)
    {
      if (index < 0 || mNumParameters <= index)
        throw new ArgumentOutOfRangeException();
      return mParameters[index];
    }
    public void  InsertParameterAt(int index, Parameter param)
      { if (param != null) { _insertParameterAt(index, param); Modified = true; } }
    public Parameter  RemoveParameterAt(int index)
    {
      Parameter param = _removeParameterAt(index);
      Modified = true;
      return param;
    }

    /// <summary>
    /// Consumes ';' ATOM '=' value groups and stops without error at the first token that does not
    /// fit, ignoring the rest. Each Parameter receives the raw bytes from just after the ';'
    /// through the end of its value, and parses them itself once added.
    /// </summary>
    private void ParseParameters(byte[] buf, int offset, MimeTokenizer tokenizer)
    {
      for (;;) {
        Parameter param = null;
        int type;
        int tokenBegin;
        int tokenEnd;
        type = tokenizer.ParseNext();
        tokenBegin = tokenizer.TokenBegin;
        tokenEnd = tokenizer.TokenEnd;
        // match ';'
        if (type != MimeTokenizer.DELIM || 0x3b != buf[tokenBegin])
          break;
        int beginParam = tokenEnd;
        // match ATOM
        type = tokenizer.ParseNext();
        tokenBegin = tokenizer.TokenBegin;
        tokenEnd = tokenizer.TokenEnd;
        if (type != MimeTokenizer.ATOM)
          break;
        // match '='
        type = tokenizer.ParseNext();
        tokenBegin = tokenizer.TokenBegin;
        if (type != MimeTokenizer.DELIM || 0x3d != buf[tokenBegin])
          break;
        // match ATOM or QUOTED
        type = tokenizer.ParseNext();
        tokenBegin = tokenizer.TokenBegin;
        tokenEnd = tokenizer.TokenEnd;
        // The value may be a plain atom or a quoted string.
        if (type != MimeTokenizer.ATOM && type != MimeTokenizer.QUOTED)
          break;
        int endParam = tokenEnd;
        ByteString tempStr = mString.Substring(beginParam-offset, endParam-beginParam);
        param = new Parameter(tempStr);
        _addParameter(param);
        param.Parse();
      }
    }
    private void  _addParameter(Parameter param)
      { int index = mNumParameters; _insertParameterAt(index, param); }
    private void  _insertParameterAt(int index, Parameter param)
    {
      // index may equal the count, which appends.
      if (index < 0 || mNumParameters < index)
        throw new ArgumentOutOfRangeException();
      // A full array doubles, ten slots becoming twenty; a zero-length array starts at ten. Later
      // entries then shift up one slot to open the index.
      if (mNumParameters == mParameters.Length) {
        int cap = 2*(mParameters.Length);
        if (cap == 0)
          cap = 10;
        Parameter[] parameters = new Parameter[cap];
        Array.Copy(mParameters, 0, parameters, 0, mNumParameters);
        mParameters = parameters;
      }
      Array.Copy(mParameters, index, mParameters, index+1, mNumParameters-index);
      mParameters[index] = param;
      ++mNumParameters;
      param.Parent = this;
    }
    private Parameter  _removeParameterAt(int index)
    {
      if (index < 0 || mNumParameters <= index)
        throw new ArgumentOutOfRangeException();
      Parameter param = mParameters[index];
      param.Parent = null;
      // Later entries shift down and the freed last slot is nulled; the filename cache is cleared
      // because the removed parameter may have supplied it.
      Array.Copy(mParameters, index+1, mParameters, index, mNumParameters-index-1);
      --mNumParameters;
      mParameters[mNumParameters] = null;
      mFilename = "";
      return param;
    }
    private void _deleteAllParameters()
      { mFilename = "";
        for (int i = 0; i < mNumParameters; ++i)
          mParameters[i] = null;
        mNumParameters = 0; }
    private void  _copyParameters(DispositionType type)
    {
      int numParam = type.NumParameters;
      for (int i = 0; i < numParam; ++i) {
        Parameter param = (Parameter)type.ParameterAt(i).Clone();
        _addParameter(param);
      }
    }


    private void EnumToStr()
    {
      switch (mTypeEnum) {
        case DType.Inline:
          mType = "inline";
          break;
        case DType.Attachment:
          mType = "attachment";
          break;
        case DType.Null:
        case DType.Unknown:
          mType = "";
          break;
        default:
          break;
      }
    }
    /// <summary>
    /// Case-insensitive: 'Attachment' maps to DType.Attachment, empty text to Null, and any other
    /// word to Unknown.
    /// </summary>
    private void StrToEnum()
    { mTypeEnum = DType.Unknown;
      if (0 == string.Compare(mType, "inline", true))
        mTypeEnum = DType.Inline;
      else if (0 == string.Compare(mType, "attachment", true))
        mTypeEnum = DType.Attachment;
      else if (mType.Length == 0)
        mTypeEnum = DType.Null; }


    private string mType;
    private DType mTypeEnum;

    private string mFilename;
    private int       mNumParameters;
    private Parameter[]  mParameters;
  }
}
