// Stand-in for the Share plugin (Plugin.Share): the phone's share sheet, which here prints what is shared.
using System;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share
{
    public static class CrossShare
    {
        public static ShareImplementation Current { get; } = new ShareImplementation();
    }

    public class ShareImplementation
    {
        public Task<bool> Share(ShareMessage message)
        {
            Console.WriteLine("(shared) " + message.Title + "\n" + message.Text + "\n" + message.Url);
            return Task.FromResult(true);
        }
    }
}

namespace Plugin.Share.Abstractions
{
    public class ShareMessage
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string Url { get; set; }
    }
}
