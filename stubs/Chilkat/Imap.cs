// Stand-in for Chilkat's Imap (a licensed component that cannot be had here): only the members that PST Converter
// Wizard calls. There is no licence, so the component stays locked: UnlockComponent always refuses, and Connect,
// Login and DeleteMailbox fail with LastErrorText saying why.
namespace Chilkat
{
    public class Imap
    {
        private const string LockedText = "The Chilkat IMAP component is locked: no licence (this is a stand-in that cannot be unlocked).";

        public Imap()
        {
            LastErrorText = string.Empty;
        }

        public bool Ssl { get; set; }

        public int Port { get; set; }

        public string LastErrorText { get; private set; }

        public bool UnlockComponent(string code)
        {
            LastErrorText = LockedText;
            return false;
        }

        public bool Connect(string host)
        {
            LastErrorText = LockedText;
            return false;
        }

        public bool Login(string user, string password)
        {
            LastErrorText = LockedText;
            return false;
        }

        public bool DeleteMailbox(string name)
        {
            LastErrorText = LockedText;
            return false;
        }

        // Nothing is ever connected, so there is nothing to undo.
        public bool Disconnect()
        {
            return true;
        }
    }
}
