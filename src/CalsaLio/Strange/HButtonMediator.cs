namespace CalsaLio.Strange
{
    /// <summary>
    /// Mediator of a button: OnClick runs on each click of the view's MyButton.
    /// </summary>
    public abstract class HButtonMediator<T> : HMediator<T> where T : HButton
    {
        public override void OnRegister()
        {
            base.OnRegister();
            View.MyButton.onClick.AddListener(OnClick);
        }

        public override void OnRemove()
        {
            View.MyButton.onClick.RemoveListener(OnClick);
            base.OnRemove();
        }

        protected virtual void OnClick()
        {
        }

        protected virtual void Show()
        {
            View.Show();
        }

        protected virtual void Hide()
        {
            View.Hide();
        }
    }
}
