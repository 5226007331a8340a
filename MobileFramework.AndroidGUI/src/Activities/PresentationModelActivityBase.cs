using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using MobileFramework.UI.PresentationModels;

namespace MobileFramework.AndroidGUI.Activities
{
    /// <summary>
    /// An activity over one presentation model: the model is made in OnCreate, before the derived
    /// activity's own OnCreate code runs after base.OnCreate; the activity finishes when the model
    /// asks to close; results of activities started for a result go to the model, and the model is
    /// disposed with the activity.
    /// </summary>
    public abstract class PresentationModelActivityBase<T> : ActivityBase where T : PmContextAwareBase
    {
        protected T Pm { get; private set; }

        protected abstract T CreatePresentationModelInstance(Bundle bundle);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Pm = CreatePresentationModelInstance(bundle);
            Pm.CloseRequested += sender => OnCloseRequested();
        }

        /// <summary>
        /// The model asks to close: the activity finishes (an activity with a result sets it first).
        /// </summary>
        protected virtual void OnCloseRequested()
        {
            Finish();
        }

        /// <summary>
        /// Ok and Canceled become the model's Ok and Cancel; the result's extras become its data.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            var resultData = new Dictionary<string, object>();
            if (data != null && data.Extras != null)
            {
                foreach (var key in data.Extras.KeySet())
                {
                    resultData[key] = data.GetStringExtra(key);
                }
            }
            Pm.ExecutionResultReceived(requestCode,
                resultCode == Result.Ok ? PmContextAwareBase.PresentationModelExecutionResult.Ok : PmContextAwareBase.PresentationModelExecutionResult.Cancel,
                resultData);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (Pm != null)
            {
                Pm.Dispose();
            }
        }
    }
}
