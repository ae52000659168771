/*
 * A plain in-memory token: Cancel only raises the pending flag, while IsCanceled is a separate
 * flag that callers set and read independently.
 */
namespace ValvoNia.Base.CustomerFtp
{
    public class CustomerFtpCancellationToken
    {
        private bool _cancellationPending;
        private bool _isCanceled;

        public virtual bool CancellationPending => _cancellationPending;

        public virtual bool IsCanceled
        {
            get => _isCanceled;
            set => _isCanceled = value;
        }

        public CustomerFtpCancellationToken()
        {
        }

        public virtual void Cancel()
        {
            _cancellationPending = true;
        }
    }
}
