// Stand-in for Chilkat's Imap (a licensed component that cannot be had here): only the members that PST Converter
// Wizard calls. There is no licence, so the component stays locked: UnlockComponent always refuses, and Connect,
// Login and DeleteMailbox fail.
namespace Chilkat
{
    public class Imap
    {
        public bool Ssl { get; set; }

        public int Port { get; set; }

        public bool UnlockComponent(string code)
        {
            return false;
        }

        public bool Connect(string host)
        {
            return false;
        }

        public bool Login(string user, string password)
        {
            return false;
        }

        public bool DeleteMailbox(string name)
        {
            return false;
        }

        // Nothing is ever connected, so there is nothing to undo.
        public bool Disconnect()
        {
            return true;
        }
    }
}
