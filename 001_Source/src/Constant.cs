namespace RALVENEX.Baidumapsdk.demo
{
    public class Constant
    {
        public static int displayWidth; //屏幕宽度
        public static int displayHeight; //屏幕高度
    }
}
