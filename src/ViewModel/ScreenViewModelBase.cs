namespace Lorvalor.Client.Setup.ViewModel
{
    using System;
    using System.Threading.Tasks;
    using Lorvalor.Client.Setup.Enums;
    using Lorvalor.Client.Setup.Interfaces;
    using Lorvalor.Client.Setup.Model;
    using Lorvalor.Client.Setup.Model.Api;

    /// <summary>
    /// View model of a screen: the hooks do nothing and the form is always valid unless a screen
    /// says otherwise. The owner is the window's screen manager, or null where no pop-up is
    /// needed.
    /// </summary>
    internal abstract class ScreenViewModelBase : ViewModelBase, IScreenViewModel
    {
        private bool _isProcessing;

        private string _validationMessage;

        protected ScreenViewModelBase(ScreenManager owner)
        {
            this.Owner = owner;
        }

        /// <summary>
        /// True while a request of this screen runs.
        /// </summary>
        public bool IsProcessing
        {
            get { return _isProcessing; }
            private set { SetProperty(ref _isProcessing, value); }
        }

        /// <summary>
        /// Why the form was refused (null when it was not).
        /// </summary>
        public string ValidationMessage
        {
            get { return _validationMessage; }
            protected set { SetProperty(ref _validationMessage, value); }
        }

        protected ScreenManager Owner { get; }

        public virtual void BeforeAppearence(NavigationDirection direction)
        {
        }

        public virtual void AfterAppearence(NavigationDirection direction)
        {
        }

        public virtual void BeforeDisappearence(NavigationDirection direction)
        {
        }

        public virtual void AfterDisappearence(NavigationDirection direction)
        {
        }

        public virtual Task ValidateFormAsync(Action<bool> callback)
        {
            callback(true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Runs a server request off the UI thread while the loading pop-up shows the progress;
        /// a failure, or a request that throws, stays in the pop-up with its reason until the user
        /// closes it.
        /// </summary>
        protected async Task<ApiResult<T>> RequestAsync<T>(string heading, string progress, string failed, string failReason, Func<ApiResult<T>> request)
        {
            ILoadingPopup popup = Owner?.ShowLoading(heading, progress);
            IsProcessing = true;
            ApiResult<T> result;
            try
            {
                result = await Task.Run(request);
            }
            catch (Exception ex)
            {
                result = new ApiResult<T> { ErrorMessage = ex.Message };
            }

            IsProcessing = false;

            if (result.Success)
            {
                Owner?.HidePopup(popup);
            }
            else if (popup != null)
            {
                popup.SetDescription(failed + Environment.NewLine + Environment.NewLine + failReason + Environment.NewLine + result.ErrorMessage);
                popup.Status = PopupStatus.Fail;
            }

            return result;
        }
    }
}
