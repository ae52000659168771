/*
 * Extends the DotNetBar progress bar item with a percent mode. Setting both iNbOccur and
 * iStepPourcent to non-negative values rescales the base bar to 0..100 with a step of that
 * percent. PerformStepPourcent then counts occurrences and advances the base bar one step each
 * time the counted fraction passes another multiple of the percent. Otherwise it steps the base
 * bar directly. EndProgress hides a marquee bar or applies bVisibleAtEnd.
 */
namespace ElnoRa
{
    using DevComponents.DotNetBar;

    public class ProgressBarItem : DevComponents.DotNetBar.ProgressBarItem
    {
        private bool visibleAtEnd;
        private int stepPercent;
        private int occurrenceCount;
        private int progressValue;
        private int nextStepIndex;
        private bool percentMode;

        public ProgressBarItem()
        {
            this.visibleAtEnd = true;
            // The -1 defaults on both count and percent keep percent mode off until both setters
            // assign non-negative values.
            this.stepPercent = -1;
            this.occurrenceCount = -1;
            this.percentMode = false;
            this.nextStepIndex = 1;
        }

        public void EndProgress()
        {
            if (base.ProgressType == eProgressItemType.Marquee)
            {
                this.Visible = false;
            }
            else
            {
                this.Visible = this.visibleAtEnd;
            }
        }

        public void PerformStepPourcent()
        {
            if (this.percentMode)
            {
                this.progressValue++;
                // The fraction runs from 0 to 1. With iNbOccur 200 and iStepPourcent 10, the 20th
                // call gives 0.1, which reaches 1 × 0.10, so one base step of 10 is taken and
                // nextStepIndex becomes 2. The loop takes several steps if the fraction has passed
                // more than one threshold.
                double num = ((double) this.progressValue) / ((double) this.occurrenceCount);
                while ((this.stepPercent > 0) && (num >= (this.nextStepIndex * (this.stepPercent / 100.0))) && (num < 100.0))
                {
                    base.PerformStep();
                    this.nextStepIndex++;
                }
            }
            else
            {
                base.PerformStep();
            }
        }

        /// <summary>
        /// Both setters call this, so count and percent can be set in either order. A percent of 0
        /// turns the mode on, but PerformStepPourcent then never steps.
        /// </summary>
        private void UpdateStepMode()
        {
            this.percentMode = (this.occurrenceCount >= 0) && (this.stepPercent >= 0);
            if (this.percentMode)
            {
                base.Maximum = 100;
                base.Step = this.stepPercent;
            }
        }

        public bool bVisibleAtEnd
        {
            get
            {
                return this.visibleAtEnd;
            }
            set
            {
                this.visibleAtEnd = value;
            }
        }

        public int iNbOccur
        {
            get
            {
                return this.occurrenceCount;
            }
            set
            {
                this.occurrenceCount = value;
                this.UpdateStepMode();
            }
        }

        public int iStepPourcent
        {
            get
            {
                return this.stepPercent;
            }
            set
            {
                this.stepPercent = value;
                this.UpdateStepMode();
            }
        }

        public int iValueProgress
        {
            get
            {
                return this.progressValue;
            }
            set
            {
                this.progressValue = value;
                // Resetting the threshold index makes the next base step match the new counter
                // value. The base bar's own Value is not changed here.
                this.nextStepIndex = 1;
            }
        }
    }
}
