namespace SOLBENEX
{
    /// <summary>
    /// Checks an OSP-format NC program. It reads the text as NCTextStepFanuc does, with the OSP
    /// rules and codes, and keeps the result in F1textBox1_A, which FANUCNCplot draws when D_OSP
    /// is set.
    /// </summary>
    public class NCTextStepOSP : NCTextStepFanuc
    {
        /// <summary>
        /// The checked program of the run so far, without comments. Form1 clears it before each
        /// check.
        /// </summary>
        public string F1textBox1_A = "";

        public NCTextStepOSP()
        {
            osp = true;
        }

        public override string CommentCut(string chunk)
        {
            return F1textBox1_A = base.CommentCut(chunk);
        }
    }
}
