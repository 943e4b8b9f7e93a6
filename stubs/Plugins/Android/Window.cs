// Stand-in for Android's android.view.Window: takes the flags added to it.
namespace android.view
{
    public class Window
    {
        public void addFlags(int flags)
        {
        }
    }
}
