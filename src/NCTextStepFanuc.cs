/*
 * CommentCut is called once per chunk of a run and keeps its state in fields between calls. It
 * prefixes any line held back from the previous chunk, splits the text at newlines and hands each
 * line to Block. Block reads a line twice: first character by character, dropping comments, and
 * then word by word as address and value. Fault keeps the first code and stops checking the later
 * lines of the run, and the osp flag switches both readings to OSP rules.
 */
using System.Globalization;
using System.Text;
using SOLBENEX.Properties;

namespace SOLBENEX
{
    /// <summary>
    /// Checks a Fanuc-format NC program on the worker thread, one chunk at a time, and returns the
    /// program of all chunks of the run so far without comments and blanks. Each input line gives
    /// one output line, so a comment-only line stays as an empty line. It reaches Form1 only
    /// through its statics: the first fault sets errorMessageNum to the code ErrorMessage shows,
    /// and the rest of the run is not checked, so the result ends before the faulty block. An S
    /// word sets SPower.
    /// </summary>
    public class NCTextStepFanuc
    {
        protected bool osp = false;     // NCTextStepOSP が OSP の書式で読むとき true
        /// <summary>
        /// Output of every chunk of the run, joined with CRLF; CommentCut returns all of it on each
        /// call, not just the newest chunk.
        /// </summary>
        private StringBuilder sbText = new StringBuilder();
        private string pending = "";    // 改行で終わらないチャンクの最後の行（次のチャンクへ）
        /// <summary>
        /// Once true, the line loop stops and stays stopped for later chunks until the reset at the
        /// start of a new run.
        /// </summary>
        private bool fault = false;
        private bool ignoreEOB = false; // D_F5checkBox4 : ';' を無視
        /// <summary>
        /// Kept across blocks, so the arc check at the end of Block sees a G02 or G03 given in an
        /// earlier block.
        /// </summary>
        private int gMode = 0;          // モーダルの G00～G03 と固定サイクル

        // ここでは読めない Fanuc の予約語（9999）。これ以外の 2 文字以上の語は 4
        private const string Reserved = " THEN EQ NE GT LT GE LE AND OR XOR SIN COS TAN ASIN ACOS ATAN SQRT"
            + " ABS BIN BCD ROUND FIX FUP LN EXP POW ADP POPEN PCLOS DPRNT BPRNT ";

        public virtual string CommentCut(string chunk)
        {
            // bSplitText が false なら新しい解析の最初のチャンク
            if (!Form1.bSplitText)
            {
                // Without this reset, a new run would start with the previous run's output and its
                // old fault.
                sbText.Clear();
                pending = "";
                fault = false;
                gMode = 0;
            }
            try
            {
                // Read on every chunk, so a change to the setting takes effect from the next
                // chunk.
                ignoreEOB = Settings.Default.D_F5checkBox4;
                string text = pending + chunk;
                pending = "";
                // 続きのあるチャンクは最後の改行までを読み、残りは次のチャンクの頭に付ける
                if (Form1.sSecondPart != "")
                {
                    // k is one past the last '\n', or 0 when there is none, so a chunk with no
                    // newline is held whole; "G01X1\nG0" leaves "G01X1\n" to read and "G0"
                    // pending.
                    int k = text.LastIndexOf('\n') + 1;
                    pending = text.Substring(k);
                    text = text.Substring(0, k);
                }
                string[] lines = text.Split('\n');
                for (int i = 0; i < lines.Length && !fault; i++)
                {
                    // TrimEnd removes the '\r' that CRLF line ends leave after splitting at '\n'.
                    string block = Block(lines[i].TrimEnd('\r'));
                    // null means Block called Fault, which has already set fault.
                    if (block == null)
                        break;
                    sbText.Append(block);
                    // When the text ends in '\n', the last element is empty, so the output still
                    // ends with CRLF and the next chunk starts a new line.
                    if (i < lines.Length - 1)
                        sbText.Append("\r\n");
                }
            }
            catch
            {
                // Any exception records 9999 and ends the run; the output built before it is still
                // returned.
                Fault(9999);
            }
            return sbText.ToString();
        }

        // 最初の誤りだけを残し、この解析の残りは調べない
        private string Fault(int code)
        {
            // A nonzero value already holds an earlier fault and is left as it is.
            if (Form1.errorMessageNum == 0)
                Form1.errorMessageNum = code;
            fault = true;
            return null;
        }

        // i から先で空白でない最初の文字（無ければ '\0'）
        private static char Next(string s, int i)
        {
            while (i < s.Length && s[i] == ' ')
                i++;
            return i < s.Length ? s[i] : '\0';
        }

        /// <summary>
        /// Checks one block and returns it without comments, blanks and '=', or null on a fault.
        /// </summary>
        private string Block(string line)
        {
            // ( ) の中はコメント。[ ] は Fanuc の式の括弧で、対だけを見る
            StringBuilder sb = new StringBuilder();
            // Nesting is not counted: in "(A(B)C)" the first ')' closes the comment and the final
            // ')' gives fault 1.
            bool comment = false;
            // Depth of '[' in Fanuc mode; the decrement runs only for ']', and going below zero
            // means a ']' with no opener.
            int bracket = 0;
            foreach (char c in line)
            {
                // Inside a comment, every character, including non-ASCII and ';', is dropped
                // unchecked.
                if (comment)
                    comment = c != ')';
                else if (c == '(')
                    comment = true;
                else if (c == ')' || !osp && c == ']' && --bracket < 0)
                    return Fault(1);
                else if (c > '\x7f')
                    return Fault(7001);
                else if (c != ';' || !ignoreEOB)
                {
                    if (!osp && c == '[')
                        bracket++;
                    sb.Append(c == '\t' ? ' ' : c);
                }
            }
            // An unclosed '(' or '[' at the end of the line gives the same fault 1 as a stray
            // closer.
            if (comment || bracket != 0)
                return Fault(1);

            string s = sb.ToString();
            // Collected over the whole block and checked after the scan.
            bool ijk = false, r = false, g92 = false, axis = false;
            int p = 0;
            while (p < s.Length)
            {
                char c = s[p];
                if (c == ' ')
                {
                    p++;
                    continue;
                }
                int q = p;
                // q stops at the first non-letter, so "GOTO10" gives the word "GOTO" and "G01"
                // gives "G".
                while (q < s.Length && (s[q] >= 'A' && s[q] <= 'Z' || s[q] >= 'a' && s[q] <= 'z'))
                    q++;
                string word = s.Substring(p, q - p);

                // アドレスで始まらない記号、数字
                if (word == "")
                {
                    // No letter starts the text here; each symbol has its own code, and anything
                    // else, such as a bare digit, gives 9999.
                    if (c == '.')
                        return Fault(8001);
                    // "X1,R2" gives 9975 because the next non-blank after the comma is R.
                    if (!osp && c == ',')
                        return Fault(Next(s, p + 1) == 'R' || Next(s, p + 1) == 'C' ? 9975 : 7006);
                    if (!osp && c == ';')
                        return Fault(9990);
                    // "#ABC" gives 4, while "#1" falls through to 9999.
                    if (!osp && c == '#' && char.IsLetter(Next(s, p + 1)))
                        return Fault(4);
                    return Fault(9999);
                }
                // OSP の N名、O名（英字で始まる名前）
                if (osp && word.Length > 1 && (c == 'N' || c == 'O'))
                {
                    // Skips the name and the digits right after it, so in "NABC12 G01" the next
                    // word read is "G".
                    p = q;
                    while (p < s.Length && char.IsDigit(s[p]))
                        p++;
                    continue;
                }
                // 2 文字以上の語と小文字
                if (word.Length > 1 || c > 'Z')
                {
                    // In OSP mode, every multi-letter or lowercase word that is not a name is a
                    // fault.
                    if (osp)
                        return Fault(word == "CALL" || word == "RTS" ? 9970 : 9999);
                    switch (word)
                    {
                        case "GOTO":
                            return Fault(9976);
                        case "IF":
                            // An IF whose block contains GOTO after it reports the GOTO code 9976.
                            return Fault(s.IndexOf("GOTO", q) >= 0 ? 9976 : 9977);
                        case "DO":
                        case "END":
                            return Fault(9978);
                        case "WHILE":
                            return Fault(9979);
                    }
                    // Reserved is padded with blanks so only whole words match: "SIN" gives 9999,
                    // but "SI" or lowercase "goto" gives 4.
                    return Fault(Reserved.Contains(" " + word + " ") ? 9999 : 4);
                }

                // アドレス + 値。OSP は X=10 のような代入型を許す（O N は不可）
                p = q;
                // Looks past blanks, so "X = 10" counts as an assignment.
                bool eq = Next(s, p) == '=';
                if (eq)
                {
                    if (!osp)
                        return Fault(3);
                    if (c == 'N' || c == 'O')
                        return Fault(2);
                    p = s.IndexOf('=', p) + 1;
                }
                while (p < s.Length && s[p] == ' ')
                    p++;
                // st is set before the sign, so v keeps it.
                int st = p, digits = 0, dots = 0;
                if (p < s.Length && (s[p] == '+' || s[p] == '-'))
                    p++;
                // The value is only digits and dots; in "X1-2" the '-' ends it and is then read as
                // a symbol, giving 9999.
                for (; p < s.Length && (char.IsDigit(s[p]) || s[p] == '.'); p++)
                {
                    if (s[p] == '.') dots++;
                    else digits++;
                }
                string v = s.Substring(st, p - st);
                // "X[#1]" and "X#1" give 9999, while "X Y1" gives 9996.
                if (v == "")
                    return Fault(eq || Next(s, p) == '[' || Next(s, p) == '#' ? 9999 : 9996);
                // "1.2.3" and "." give 8001, while "1." and ".5" pass.
                if (dots > 1 || dots == 1 && digits == 0)
                    return Fault(8001);
                // A bare sign, as in "X-", reaches here.
                if (digits == 0)
                    return Fault(9999);

                // "G065" and "G65" both give "65", and "G00" gives "".
                string n = v.TrimStart('0');
                switch (c)
                {
                    case 'G':
                        // The cast truncates, so "G2.5" gives gMode 2 while n keeps "2.5".
                        int g = (int)double.Parse(v, CultureInfo.InvariantCulture);
                        if (g < 4 || g >= 73 && g <= 89)
                            gMode = g;
                        if (osp)
                            break;
                        // Matched as text, so "G66.1" matches but "G66.10" does not.
                        switch (n)
                        {
                            case "65": case "66": case "66.1": case "67":
                                return Fault(9971);
                            case "52": case "51": case "68":
                                return Fault(9972);
                            case "51.1": case "50.1": case "69":
                                return Fault(9973);
                            // "G51" without a point already gave 9972 above, and "G50" passes.
                            case "51.": case "50.": case "51.0": case "50.0":
                                return Fault(9974);
                        }
                        g92 |= n == "92";
                        break;
                    case 'M':
                        if (!osp && (n == "98" || n == "99"))
                            return Fault(9970);
                        break;
                    case 'D':
                        if (!osp && dots > 0)
                            return Fault(8006);
                        break;
                    case 'S':
                        // Each S word overwrites SPower, so the latest one read wins; "S1200.7"
                        // stores 1200.
                        Form1.SPower = (int)double.Parse(v, CultureInfo.InvariantCulture);
                        break;
                    case 'I': case 'J': case 'K':
                        ijk = true;
                        break;
                    case 'R':
                        r = true;
                        break;
                    case 'X': case 'Y': case 'Z': case 'A': case 'B': case 'C':
                        axis = true;
                        break;
                }
            }
            // The test runs after the scan, so the axis word can appear anywhere in the block;
            // "G92 S3000" gives 6129.
            if (!osp && g92 && !axis)
                return Fault(6129);
            // gMode may come from an earlier block, so "G02" followed by "X1 I1 R2" also gives
            // 9000.
            if (ijk && r && (gMode == 2 || gMode == 3))
                return Fault(9000);
            // Done only after all the checks, so in OSP mode "X = 1.5" is returned as "X1.5".
            return s.Replace(" ", "").Replace("=", "");
        }
    }
}
