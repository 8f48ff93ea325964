namespace MiriLio
{
    /// <summary>
    /// Maps the 0-100 of the current sub-phase onto its span of the whole and reports it through
    /// IxveliaRetailDAL_Local.InitilizationEvent. Until a sub-phase starts the span is 0-100; a
    /// sub-phase given only its end starts where the previous one ended (0 for the first).
    /// </summary>
    internal class ProgressMeter
    {
        private int start = 0;
        private int end = 100;
        private int previousEnd = 0;

        public void StartSubPhase(int end)
        {
            StartSubPhase(previousEnd, end);
        }

        public void StartSubPhase(int start, int end)
        {
            this.start = start;
            this.end = end;
            previousEnd = end;
        }

        public void ReportPercentDone(string message, int percentDone)
        {
            IxveliaRetailDAL_Local.OnInitilizationEvent(message, start + (end - start) * percentDone / 100);
        }
    }
}
