/*
 * Holds a server message's text, details and title, along with an id and a Type, and owns a native
 * CPipeMessage pointer that Dispose releases. The setters turn bare newlines into the platform
 * line break before storing, and the getters return the stored values unchanged. Dispose(true)
 * passes the pointer to Module1.oy, then to Module1.delete, and nulls the field so repeat calls
 * skip it.
 */
using System;
using System.Runtime.InteropServices;

namespace Management
{
    public class ServerMessage : IDisposable
    {
        public unsafe CPipeMessage* pipeMessage;

        protected string msgText;
        protected string msgDetails;
        protected string msgTitle;

        public int id;

        public enum Type {
                Unset = 0,
                Question = 1,
                Information = 2
        }

        public Type typeOfMessage;


        /// <summary>
        /// Starts with id -1, Type.Unset and empty strings, so the getters never return null before
        /// a setter runs.
        /// </summary>
        public ServerMessage() {
            
            this.id = -1;
            this.typeOfMessage = Type.Unset;

            string empty = "";

            this.msgText = empty;
            this.msgDetails =  empty;
            this.msgTitle = empty;
            
        }

        unsafe void DestroyPipeMessage() {

     
            CPipeMessage* pipeMessage = this.pipeMessage;
            if (pipeMessage != null) {
                CPipeMessage* openChannel1 = pipeMessage;
                Module1.oy(openChannel1);
                Module1.delete(openChannel1);
                this.pipeMessage = null;
            }
        }

        public string getMsgText()
        {
            return msgText;
        }

        public string getMsgDetails()
        {
            return msgDetails;
        }

        public string getMsgTitle()
        {
            return msgTitle;
        }

        /// <summary>
        /// A null s throws NullReferenceException. On Windows, "a\nb" is stored as "a\r\nb".
        /// </summary>
        public void setMsgText(string s) {

            msgText = s.Replace("\n", Environment.NewLine);
        }

        public void setMsgDetails(string s)
        {
            msgDetails = s.Replace("\n", Environment.NewLine);
        }

        public void setMsgTitle(string s)
        {
            msgTitle = s.Replace("\n", Environment.NewLine);
        }

        protected virtual  unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {

            if (disposing)
            {
                CPipeMessage* pipeMessage = this.pipeMessage;
                if (pipeMessage != null)
                {
                    CPipeMessage* openChannel1 = pipeMessage;
                    Module1.oy(openChannel1);
                    Module1.delete(openChannel1);
                    // Clearing the field makes a second Dispose a no-op instead of releasing the
                    // same pointer twice.
                    this.pipeMessage = null;
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
