// Stand-in for Android's android.view.Window: keeps the flags added to it.
namespace android.view
{
    public class Window
    {
        internal int flags;

        public void addFlags(int flags)
        {
            this.flags |= flags;
        }
    }
}
