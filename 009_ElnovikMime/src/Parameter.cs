/*
 * Holds one MIME parameter as a name and a value, parsed from and assembled into bytes of the form
 * name=value. Parse takes a type-2 token as the name, then expects '='. It reads the value from a
 * type-2 token directly or from a type-8 token through AppendDelimited. Input that does not match
 * leaves the missing fields empty. The setters mark the object modified so Assemble rebuilds the
 * bytes, quoting the value when MimeTokenizer finds it necessary.
 */
using Elnovik.Base;
using System.Text;

namespace Elnovik.Mime {
  public class Parameter : Node {  // standard impl

    private string mName;
    private string mValue;

    public Parameter() {
      mName = "";
      mValue = "";
    }

    public Parameter(Parameter other) : base(other) {
      this.mName = other.mName;
      this.mValue = other.mValue;
    }

    public Parameter(ByteString bstr) : base(bstr) {
      mName = "";
      mValue = "";
    }

    public override object Clone() {
      return new Parameter(this);
    }

    public override void Parse() {
      mIsModified = false;
      mName = "";
      mValue = "";
      if(mString.Length > 0) {
        byte[] data = mString.Data;
        int index = mString.Offset;
        int maxIndex = index + mString.Length;
        MimeTokenizer tokenizer = new MimeTokenizer(data,index,maxIndex);
        int type = tokenizer.ParseNext();
        int beginIndex = tokenizer.TokenBegin;
        int endIndex = tokenizer.TokenEnd;
        if(type == 2) { 
          // Token positions index the whole shared array, so the offset is subtracted to address
          // mString itself.
          mName = mString.Substring(beginIndex-index,endIndex-beginIndex).ToString();
          type = tokenizer.ParseNext();
          beginIndex = tokenizer.TokenBegin;
          if(type == 1 && data[beginIndex] == (byte)'=') {
            type = tokenizer.ParseNext();
            beginIndex = tokenizer.TokenBegin;
            endIndex = tokenizer.TokenEnd;
            if(type == 2) mValue = mString.Substring(beginIndex-index,endIndex-beginIndex).ToString();
            else if(type == 8) {
              ByteStringBuilder sb = new ByteStringBuilder();
              MimeTokenizer.AppendDelimited(sb,data,beginIndex,endIndex,false);
              mValue = sb.ToByteString().ToString();
            }
            // a boundary enclosed in single quotes has them stripped
            if(string.Compare(mName,"boundary",true) == 0) {
              int n = mValue.Length;
              if(n > 2  &&  mValue[0] == '\''  &&  mValue[n-1] == '\'') 
                mValue = mValue.Substring(1,n-2);
            }
          } // '='
        } //keyword
      } // not empty
    }

    public override void Assemble() {
      if(mIsModified) {
        mString = ByteString.Empty;
        // Encoding.ASCII turns each non-ASCII char into '?'. The name is written unquoted, and
        // single quotes removed from a boundary by Parse are not put back.
        byte[] bytes = System.Text.Encoding.ASCII.GetBytes(this.mValue);
        ByteString val = new ByteString(bytes);
        val = MimeTokenizer.QuoteIfNecessary(val);
        ByteStringBuilder sbuf = new ByteStringBuilder();
        sbuf.Append(this.mName);
        sbuf.Append((byte)'=');
        sbuf.Append(val);
        mString = sbuf.ToByteString();
        mIsModified = false;
      }
    }

    public string Name {
      get {
	return mName;
      }
      set {
	mName = value;
	Modified = true;
      }
    }

    public string Value {
      get {
	return mValue;
      }
      set {
	mValue = value;
	Modified = true;
      }
    }

  } // class Parameter
} // namespace Elnovik.Mime
