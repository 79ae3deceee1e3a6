/*
 * Holds a message identifier of the form <local@domain> as a field body, keeping the local part
 * and domain as separate strings. Parse walks the raw bytes through a small state machine over
 * Rfc822Tokenizer tokens and fills both parts. Assemble rebuilds the bytes from the parts. The
 * setters and the Create methods mark the object modified so a later Assemble writes the change.
 * CreateDefault builds a new identifier from the current tick count, a process-wide counter and a
 * shared default domain.
 */
using System;
using Elnovik.Base;
using System.Threading;

namespace Elnovik.Mime {
  public class MsgId : FieldBody {
    private string mLocalPart; // material between "<" and "@"
    private string mDomain;    // material between "@" and ">"

    public MsgId() {
      mLocalPart = "";
      mDomain = "";
    }

    public MsgId(MsgId other) : base(other) {
      this.mLocalPart = other.mLocalPart;
      this.mDomain = other.mDomain;
    }

    /// <summary>
    /// Only stores the raw bytes through the base; LocalPart and Domain stay empty until Parse
    /// runs.
    /// </summary>
    public MsgId(ByteString bstr) : base(bstr) {
      mLocalPart = "";
      mDomain = "";
    }

    public override object Clone() {
      return new MsgId(this);
    }

    public override void Parse() {
      mIsModified = false;
      mText = null;
      mLocalPart = "";
      mDomain = "";
      ByteStringBuilder bsb = new ByteStringBuilder();
      ByteStringBuilder dsb = new ByteStringBuilder();
      byte[] data = mString.Data;
      int index = mString.Offset;
      int maxIndex = index + mString.Length;
      Rfc822Tokenizer tokenizer = new Rfc822Tokenizer(data,index,maxIndex);
      int ret = tokenizer.ParseNext();
      int beginIndex = tokenizer.TokenBegin;
      int nn, cc;
      // State 1 looks for '<', state 2 gathers the local part until '@', and state 3 gathers the
      // domain until '>'. State 4 means '>' was reached, and state 5 means a token of type 0 or 32
      // ended the scan. Each loop runs only while its state holds, so the loops run in order and
      // later ones are skipped once state 5 is set.
      int state = 1;
      while(state == 1) {
        switch(ret) {
        case 1: // use only "<"
          cc = data[beginIndex];
          if(cc == '<') 
            state = 2;
          break;
        case 0:
        case 32: 
          state = 5;
          break;
        }//switch
        tokenizer.ParseNext();
        ret = tokenizer.TokenType;
        beginIndex = tokenizer.TokenBegin;
      }//while
      while(state == 2) {
        switch(ret) {
        // Single-byte tokens other than '@' and '.' are dropped here, and the same holds for
        // tokens other than '>' and '.' in the domain loop.
        case 1: // ignore unless "@"
          cc = data[beginIndex];
          if(cc == '@')
            state = 3;
          else if(cc == '.')
            bsb.Append(data,beginIndex,1); // include intra phrase dot '.'
          break;                          
        case 2: // use in local-part
        case 8:
          nn = tokenizer.TokenEnd - beginIndex;
          bsb.Append(data,beginIndex,nn);
          break;
        case 0:
        case 32: 
          state = 5;
          break;
        }//switch
        ret = tokenizer.ParseNext();
        beginIndex = tokenizer.TokenBegin;
      }//while
      while(state == 3) {
        switch(ret) {
        case 1: // stop at ">"
          cc = data[beginIndex];
          if(cc == '>') 
            state = 4;
          else if(cc == '.')
            dsb.Append(data,beginIndex,1); // allow dots in domain '.'
          break;
        case 2: // use in domain
        case 16:
          nn = tokenizer.TokenEnd - beginIndex;
          dsb.Append(data,beginIndex,nn);
          break;
        case 0:
        case 32: 
          state = 5;
          break;
        }//switch
        ret = tokenizer.ParseNext();
        beginIndex = tokenizer.TokenBegin;
      }//while
      // If no '<' was found, neither gathering loop runs and both parts stay empty.
      mLocalPart = bsb.ToByteString().ToString();
      mDomain = dsb.ToByteString().ToString();
    }// Parse()

    /// <summary>
    /// Rebuilds the text only when mIsModified is set, writing '&lt;', the local part, '@', the
    /// domain and '&gt;' with no quoting. An unchanged object keeps its parsed bytes.
    /// </summary>
    public override void Assemble() {
      if(mIsModified) {
        mString = ByteString.Empty; // placement first is significant
        mText = null;
        ByteStringBuilder tmp = new ByteStringBuilder();
        tmp.Append((byte)'<');
        tmp.Append(mLocalPart);
        tmp.Append((byte)'@');
        tmp.Append(mDomain);
        tmp.Append((byte)'>');
        mText = tmp.ToByteString();
        mString = mText; // this syncs mString and mText, order is significant
        mIsModified = false;
      }
    }

    public string LocalPart {
      get {
        return mLocalPart;
      }
      set {
        mLocalPart = value;
        Modified = true;
      }
    }

    public string Domain {
      get {
        return mDomain;
      }
      set {
        mDomain = value;
        Modified = true;
      }
    }

    /// <summary>
    /// Assemble runs last, so the two new parts, which both Create methods mark as modified, are
    /// written into the field text straight away.
    /// </summary>
    public void CreateDefault() {
      CreateLocalPart();
      CreateDomain();
      Assemble();
    }


    /// <summary>
    /// Builds a 20-character name: 11 hex digits from the low 44 bits of the local tick count, a
    /// dot, then 8 hex digits of the next counter value. Digits are filled from index 19 downward,
    /// lowest nibble first, so each group reads most significant first. For counter 26 the part
    /// after the dot is 0000001A.
    /// </summary>
    public void CreateLocalPart() {
      char[] ohex16 = {'0','1','2','3','4','5','6','7','8','9','A','B','C','D','E','F'};

      // The cast keeps only the low 32 bits, so the eight counter digits repeat after 2^32
      // identifiers in one process.
      int cnt = (int)NextCounter();
      long date = System.DateTime.Now.Ticks;
      // construct name of form "0123456789A.01234567" in that buf
      char[] buf = new char[24]; // big enough for what follows
      int jj = 19;
      buf[jj--] = ohex16[cnt & 0xF]; cnt >>= 4;
      buf[jj--] = ohex16[cnt & 0xF]; cnt >>= 4;
      buf[jj--] = ohex16[cnt & 0xF]; cnt >>= 4;
      buf[jj--] = ohex16[cnt & 0xF]; cnt >>= 4;
      buf[jj--] = ohex16[cnt & 0xF]; cnt >>= 4;
      buf[jj--] = ohex16[cnt & 0xF]; cnt >>= 4;
      buf[jj--] = ohex16[cnt & 0xF]; cnt >>= 4;
      buf[jj--] = ohex16[cnt & 0xF]; cnt >>= 4;
      buf[jj--] = '.';
      buf[jj--] = ohex16[(int)(date & 0xF)]; date >>= 4;
      buf[jj--] = ohex16[(int)(date & 0xF)]; date >>= 4;
      buf[jj--] = ohex16[(int)(date & 0xF)]; date >>= 4;
      buf[jj--] = ohex16[(int)(date & 0xF)]; date >>= 4;
      buf[jj--] = ohex16[(int)(date & 0xF)]; date >>= 4;
      buf[jj--] = ohex16[(int)(date & 0xF)]; date >>= 4;
      buf[jj--] = ohex16[(int)(date & 0xF)]; date >>= 4;
      buf[jj--] = ohex16[(int)(date & 0xF)]; date >>= 4;
      buf[jj--] = ohex16[(int)(date & 0xF)]; date >>= 4;
      buf[jj--] = ohex16[(int)(date & 0xF)]; date >>= 4;
      buf[0]    = ohex16[(int)(date & 0xF)];
      // Only the first 20 of the 24 chars are filled and used.
      mLocalPart = new string(buf,0,20); 
      Modified = true;
    }

    public void CreateDomain() {
      mDomain = DefaultDomain;
      Modified = true;
    }

    /// <summary>
    /// Shared by every instance and read by CreateDomain. Reads and writes lock on the type, and
    /// the value starts as unknown.host.
    /// </summary>
    public static string DefaultDomain {
      get {
        lock(typeof(MsgId)) {
          return sDefaultDomain;
        }
      }
      set {
        lock(typeof(MsgId)) {
          sDefaultDomain = value;
        }
      }
    }

    /// <summary>
    /// Interlocked.Increment gives each call a distinct value across threads, starting at 1.
    /// </summary>
    private static long NextCounter() {
      long lv = Interlocked.Increment(ref sCounter);
      return lv;
    }

    private static string sDefaultDomain = "unknown.host";
    private static long sCounter = 0;
  }
} // namespace Elnovik.Mime
