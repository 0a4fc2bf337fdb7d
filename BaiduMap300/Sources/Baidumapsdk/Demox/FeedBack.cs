/*
 * Feedback form with three text fields. The submit button only empties the fields and shows a
 * thank-you toast; the entered text is not passed anywhere in this code. Tapping the back image
 * finishes the activity.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content.PM;
using Android.Views;
using RALVENEX.Baidumapsdk.demo;

namespace RALVENEX.Baidumapsdk.demo.Sources.Baidumapsdk.Demox
{

    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden, Label = "", ScreenOrientation = ScreenOrientation.Sensor)]
    public class FeedBack : Activity
    {
        /// <summary>
        /// The three form fields are looked up in OnCreate and emptied on every submit.
        /// </summary>
        private EditText edtview0;
        private EditText edtview1;
        private EditText edtview2;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.FeedBack);
            edtview0 = FindViewById<EditText>(Resource.Id.feedback0);
            edtview1 = FindViewById<EditText>(Resource.Id.feedback1);
            edtview2 = FindViewById<EditText>(Resource.Id.feedback2);
            ImageView imgview = FindViewById<ImageView>(Resource.Id.imgviewback);
            imgview.Click+= new System.EventHandler(imgview_Click);
            Button btn = FindViewById<Button>(Resource.Id.feedback3);
            btn.Click+= new System.EventHandler(btnSubmit_Click);
            // Focus is taken off the first field once all the views are wired up.
            edtview0.ClearFocus();

        }
        /// <summary>
        /// Empties all three fields, discarding their text, then confirms with a toast.
        /// </summary>
        void btnSubmit_Click(object sender, System.EventArgs e)
        {
            edtview0.Text = string.Empty;
            edtview1.Text = string.Empty;
            edtview2.Text = string.Empty;
            Toast.MakeText(this, "感谢您的留言", ToastLength.Short).Show();
        }

        void imgview_Click(object sender, System.EventArgs e)
        {
            this.Finish();
        }
    }
}
