/*
 * Turns an RTF character stream into tokens one call at a time. NextToken reads the next
 * significant character, handles braces and end of input itself, and passes backslash sequences to
 * parseKeyword and anything else to parseText. The only state is the TextReader, which each call
 * advances. The helpers look ahead with Peek so the character ending a token stays in the stream
 * for the next call. Newlines, carriage returns, tabs and NUL characters are dropped between and
 * inside text tokens, and every call returns a new RtfToken.
 */
using System;
using System.IO;
using System.Text;

namespace Net.Pelsanex.NRtfTree.Core
{    
    public class RtfLex
    {
        /// <summary>
        /// Matches the value TextReader.Read and Peek return once the stream is exhausted.
        /// </summary>
        const int Eof = -1;
        private TextReader rtf;

        public RtfLex(TextReader rtfReader)
        {            
            rtf = rtfReader;            
        }
        
        public RtfToken NextToken()
        {
            int val;
            // A fresh token per call; fields a branch does not set keep their defaults.
            RtfToken token = new RtfToken();

            // Read next character and ignore formating characters: \n \r \t
            val = rtf.Read();            
            // Only these four characters are skipped here; spaces are kept and start a text token.
            while ((val == '\n') || (val == '\r') || (val == '\t') || (val ==0))
                val = rtf.Read();

            switch (val)
            {
                case (Eof):                
                    token.Type = RtfTokenType.Eof;              
                    break;        
                
                case ('{'): //Start of Group                    
                    token.Type = RtfTokenType.GroupStart;                   
                    break;

                case ('}'): //End of group                    
                    token.Type = RtfTokenType.GroupEnd;                    
                    break;   
                
                // The backslash is already consumed; parseKeyword reads only what follows it.
                case ('\\'):    
                    parseKeyword(token);                    
                    break;
                
                // The first character is already read, so it is passed to parseText rather than
                // read again.
                default:
                    token.Type = RtfTokenType.Text;
                    parseText(val,token);                    
                    break;
            }

            return token;
        }

        
        /// <summary>
        /// Produces one of three shapes: a literal Text for an escaped brace or backslash, a
        /// one-character Control, or a letter Keyword with an optional signed number.
        /// </summary>
        private void parseKeyword(RtfToken token)
        {
            StringBuilder keyword = new StringBuilder();
            StringBuilder parameters = new StringBuilder();

            bool negparam=false;
            int param = 0;

            int val = rtf.Peek();

            //Control-Symbol format token (backslash followed by any symbol)                    
            if (!Char.IsLetter((char)val)) 
            {
                rtf.Read();  //Read the char since peek was used above

                // For example "\{" yields a Text token with Key "{" instead of opening a group.
                if ((val == '\\') || (val == '{') || (val == '}'))
                {
                    token.Type = RtfTokenType.Text;
                    token.Key = ((char)val).ToString();
                }
                else //if! '-', '\'' or any other char then it is a Control token
                {
                    // For example "\~" yields a Control token with Key "~".
                    token.Type = RtfTokenType.Control;
                    token.Key = ((char)val).ToString();
                    
                    //if token.Key == \' then a control with a parameter as in "\'c2"
                    if (token.Key == "'")
                    {
                        // Exactly two characters after \' are read as hex, so "\'e9" gives
                        // Parameter 233.
                        string hex = "";
                        hex += (char)rtf.Read();
                        hex += (char)rtf.Read();

                        token.HasParameter = true;
                        token.Parameter = Convert.ToInt32(hex, 16);            
                    }
                }
                return;
            }
                        
            //Keyword Token            
            val = rtf.Peek();

            //Read keywords (chars while letters)
            while (Char.IsLetter((char)val))
            {
                rtf.Read();
                keyword.Append((char)val);
                val = rtf.Peek();
            }
            
            //Type Keyword            
            token.Type = RtfTokenType.Keyword;
            // For example "\fs24 " gives Key "fs" with Parameter 24, and the trailing space is
            // consumed below.
            token.Key = keyword.ToString();
 
           //Read paramater if exists            
            if (Char.IsDigit((char)val) || (val=='-'))
            {
                token.HasParameter = true;
                // The minus sign is consumed and applied after the digits, so "\li-360" gives
                // Parameter -360.
                if (val == '-')
                {
                    negparam = true;
                    rtf.Read();
                }

                val = rtf.Peek();

                while (Char.IsDigit((char)val))
                {
                    rtf.Read();
                    parameters.Append((char)val);
                    val = rtf.Peek();
                }

                param = Convert.ToInt32(parameters.ToString());
                if (negparam) param = -param;
                
                token.Parameter = param;
            }
            
            //Control Keyword, just readed a space '\w ' or with parameter '\w200 '
            if (val == ' ') rtf.Read();
        }        

        /// <summary>
        /// Collects characters until a backslash, a brace or end of input, leaving that character
        /// unread for the next NextToken. For example "ab\r\ncd\par" yields Text "abcd" and stops
        /// before the backslash.
        /// </summary>
        private void parseText(int car, RtfToken token)
        {
            StringBuilder text = new StringBuilder();
            int val = car;

            // The first character is kept even if it is a space.
            text.Append((char)val);

            //Skip '\n' '\t' '\r'
            val = rtf.Peek();

            while ((val == '\n') || (val == '\r') || (val == '\t') || (val == 0))
            {
                rtf.Read();
                val = rtf.Peek();
            }

            while ((val != '\\') && (val != '}') && (val != '{') && (val != Eof))
            {
                rtf.Read();
                text.Append((char)val);

                val = rtf.Peek();

                while ((val == '\n') || (val == '\r') || (val == '\t') || (val == 0))
                {
                    rtf.Read();
                    val = rtf.Peek();
                }
            }

            token.Key = text.ToString();
        }
    }
}
