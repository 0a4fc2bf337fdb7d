/*
 * Process-wide static values: display width and height, which stay zero until assigned, and base
 * addresses for the web services and the map web API.
 */
namespace RALVENEX.Baidumapsdk.demo
{
    public class Constant
    {
        public static int displayWidth; //屏幕宽度
        public static int displayHeight; //屏幕高度
        public static string ServiceBaseAddress = "http://localhost:5180/"; //Web服务(CNAppService.svc、CNService.svc)根地址
        public static string BaiduApiBase = "http://localhost:5180/"; //百度Web API根地址(原为http://api.map.baidu.com/)
    }
}
