namespace FenraNex
{
/// <summary>
/// Thin wrapper that writes status and packet-count text straight to the analyzer's status bar
/// labels.
/// </summary>
public class CyUiUpdateStatus
    {
        #region Private Member
        private CyAnalyzer m_analyzer; 
        #endregion

        /// <summary>
        /// This Constructor is for CCGx Analyzer common UI update functions.
        /// </summary>
        /// <param name="EZPDAnalyzer"></param>
       public CyUiUpdateStatus(CyAnalyzer EZPDAnalyzer)
       {
           m_analyzer = EZPDAnalyzer;
       }

       /// <summary>
       /// This method is created only to update status Text.
       /// </summary>
       /// <param name="statusLabel"></param>
       public void UiUpdateStatus(string statusLabel)
       {
           // Sets the label directly, so it has to be called on the UI thread.
           m_analyzer.StatusLabel.Text = statusLabel;
       }
       public void UiUpdateTotalPkt(string pktInfo)
       {
           m_analyzer.TotalPkt.Text = pktInfo;
       }
    }
}
