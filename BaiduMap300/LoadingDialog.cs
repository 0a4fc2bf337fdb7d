/*
 * Dialog whose content is the view_loadingdialog layout, with a lowercase dismiss that forwards to
 * Dialog.Dismiss.
 */
using Android.App;
using Android.Content;

namespace RALVENEX.Baidumapsdk.demo
{
    /// <summary>
    /// 加载中对话框
    /// </summary>
    public class LoadingDialog : Dialog
    {
        public LoadingDialog(Context context)
            : base(context)
        {
            // Inflates the layout when the dialog is constructed, before Show.
            SetContentView(Resource.Layout.view_loadingdialog);
        }

        /// <summary>
        /// 关闭对话框
        /// </summary>
        public void dismiss()
        {
            Dismiss();
        }
    }
}
