// Stand-in for the game server's SDK (BackEnd): the small types the game names (federation kind, chat channel type, util delegate).
namespace BackEnd
{
    public enum FederationType
    {
        Google
    }
}

namespace BackEnd.Chat
{
    public enum ChannelType
    {
    }
}

namespace BackEnd.Util
{
    public static class FinishChecker
    {
        public delegate void isCompleted();
    }
}
