/*
 * Wraps a Sample for placement in a collection group, exposing its sample number, a position
 * within the group, and audit and status fields. Of these, only SampOrder raises PropertyChanged
 * when set.
 */
using System.ComponentModel;
using System;

namespace LWSIMCServer
{
    public class CollectionGroupSample : INotifyPropertyChanged
    {
        private int sampOrder;
        public Sample Sample { get; private set; }
        /// <summary>
        /// Read through Sample on each access, so it throws NullReferenceException if the
        /// constructor received null.
        /// </summary>
        public string SampNo { get { return Sample.SampNo; } }

        public int SampOrder
        {
            get { return sampOrder; }
            set
            {
                sampOrder = value;
                // Raised on every assignment, even when the new value equals the old one.
                RaisePropertyChanged("SampOrder");
            }
        }
        public long CollectionGroupId { get; set; }
        /// <summary>
        /// The no-op handler means the event starts with a subscriber.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public CollectionGroupSample(Sample sample)
        {
            Sample = sample;
        }
        public DateTime CreatedOn { get; set; }
        public int CreatedBy { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? UpdatedBy { get; set; }
        public string Report { get; set; }
        public String Status { get; set; }
        public String StatusText { get; set; }
        protected void RaisePropertyChanged(string p)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(p));
            }
        }
    }
}
