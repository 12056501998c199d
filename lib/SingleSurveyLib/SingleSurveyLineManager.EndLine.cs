namespace SingleSurveyLib
{
    public partial class SingleSurveyLineManager
    {
        /// <summary>
        /// Ends the line being recorded: its buffered records go into the line and its file is written and
        /// closed, so it reads back whole. The next record starts a new line.
        /// </summary>
        public void EndLine()
        {
            lock (obj)
            {
                FlushBuffer();
                if (curSurveyFile != null)
                {
                    curSurveyFile.Close();
                    curSurveyFile = null;
                }
            }
        }
    }
}
