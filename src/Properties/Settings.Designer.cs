// Application settings of LGrbl: one user-scoped value for each D_* name that src/ reads and writes.
namespace SOLBENEX.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        // Mono writes an unwritten setting as an empty value, so every value is written back to itself before saving.
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsProperty property in Properties) this[property.Name] = this[property.Name];
            base.Save();
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Monospace, 12pt")]
        public System.Drawing.Font D_font1
        {
            get { return ((System.Drawing.Font)(this["D_font1"])); }
            set { this["D_font1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool D_F1WBcheck
        {
            get { return ((bool)(this["D_F1WBcheck"])); }
            set { this["D_F1WBcheck"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000, 700")]
        public System.Drawing.Size D_Form1Size
        {
            get { return ((System.Drawing.Size)(this["D_Form1Size"])); }
            set { this["D_Form1Size"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool D_G336Check
        {
            get { return ((bool)(this["D_G336Check"])); }
            set { this["D_G336Check"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool D_AllAnalysis
        {
            get { return ((bool)(this["D_AllAnalysis"])); }
            set { this["D_AllAnalysis"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public string D_F1tOfset
        {
            get { return ((string)(this["D_F1tOfset"])); }
            set { this["D_F1tOfset"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public string D_textBoxCAM_L
        {
            get { return ((string)(this["D_textBoxCAM_L"])); }
            set { this["D_textBoxCAM_L"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public string D_textBoxCAM_F
        {
            get { return ((string)(this["D_textBoxCAM_F"])); }
            set { this["D_textBoxCAM_F"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string D_textBoxCAM_Ps
        {
            get { return ((string)(this["D_textBoxCAM_Ps"])); }
            set { this["D_textBoxCAM_Ps"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string D_textBoxCAM_Dw
        {
            get { return ((string)(this["D_textBoxCAM_Dw"])); }
            set { this["D_textBoxCAM_Dw"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ORIGIN")]
        public string D_tOriginName
        {
            get { return ((string)(this["D_tOriginName"])); }
            set { this["D_tOriginName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool D_checkBoxE
        {
            get { return ((bool)(this["D_checkBoxE"])); }
            set { this["D_checkBoxE"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool D_WindowStateMax
        {
            get { return ((bool)(this["D_WindowStateMax"])); }
            set { this["D_WindowStateMax"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("36")]
        public string D_F1tELL
        {
            get { return ((string)(this["D_F1tELL"])); }
            set { this["D_F1tELL"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.01")]
        public string D_F1tSPL
        {
            get { return ((string)(this["D_F1tSPL"])); }
            set { this["D_F1tSPL"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int D_F1comboBoxIndexNum
        {
            get { return ((int)(this["D_F1comboBoxIndexNum"])); }
            set { this["D_F1comboBoxIndexNum"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public string D_textBoxBezierV
        {
            get { return ((string)(this["D_textBoxBezierV"])); }
            set { this["D_textBoxBezierV"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool D_checkBoxBezier
        {
            get { return ((bool)(this["D_checkBoxBezier"])); }
            set { this["D_checkBoxBezier"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool D_checkBoxOffset
        {
            get { return ((bool)(this["D_checkBoxOffset"])); }
            set { this["D_checkBoxOffset"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool D_radioButtonClose
        {
            get { return ((bool)(this["D_radioButtonClose"])); }
            set { this["D_radioButtonClose"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool D_radioButtonOpen
        {
            get { return ((bool)(this["D_radioButtonOpen"])); }
            set { this["D_radioButtonOpen"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool D_radioButtonCAM_Cen
        {
            get { return ((bool)(this["D_radioButtonCAM_Cen"])); }
            set { this["D_radioButtonCAM_Cen"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool D_radioButtonCAM_Near
        {
            get { return ((bool)(this["D_radioButtonCAM_Near"])); }
            set { this["D_radioButtonCAM_Near"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool D_radioButtonCAM_Cir
        {
            get { return ((bool)(this["D_radioButtonCAM_Cir"])); }
            set { this["D_radioButtonCAM_Cir"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5.0")]
        public string D_textBoxCAM_Cir
        {
            get { return ((string)(this["D_textBoxCAM_Cir"])); }
            set { this["D_textBoxCAM_Cir"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string D_textbox1
        {
            get { return ((string)(this["D_textbox1"])); }
            set { this["D_textbox1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string D_NCPpreText
        {
            get { return ((string)(this["D_NCPpreText"])); }
            set { this["D_NCPpreText"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int D_NCPpreNum
        {
            get { return ((int)(this["D_NCPpreNum"])); }
            set { this["D_NCPpreNum"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string D_F3FileName
        {
            get { return ((string)(this["D_F3FileName"])); }
            set { this["D_F3FileName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int D_DxfRotateXYZ
        {
            get { return ((int)(this["D_DxfRotateXYZ"])); }
            set { this["D_DxfRotateXYZ"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public float D_DxfX
        {
            get { return ((float)(this["D_DxfX"])); }
            set { this["D_DxfX"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public float D_DxfY
        {
            get { return ((float)(this["D_DxfY"])); }
            set { this["D_DxfY"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public float D_DxfZ
        {
            get { return ((float)(this["D_DxfZ"])); }
            set { this["D_DxfZ"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int D_F2BackColor
        {
            get { return ((int)(this["D_F2BackColor"])); }
            set { this["D_F2BackColor"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool D_F2OriginCheck
        {
            get { return ((bool)(this["D_F2OriginCheck"])); }
            set { this["D_F2OriginCheck"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int D_F3TabStock
        {
            get { return ((int)(this["D_F3TabStock"])); }
            set { this["D_F3TabStock"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool D_F3RB_Box
        {
            get { return ((bool)(this["D_F3RB_Box"])); }
            set { this["D_F3RB_Box"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool D_F3RB_Cylinder
        {
            get { return ((bool)(this["D_F3RB_Cylinder"])); }
            set { this["D_F3RB_Cylinder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool D_F3RB_Ball
        {
            get { return ((bool)(this["D_F3RB_Ball"])); }
            set { this["D_F3RB_Ball"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int D_decimalPlaces
        {
            get { return ((int)(this["D_decimalPlaces"])); }
            set { this["D_decimalPlaces"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string D_F1tMovX
        {
            get { return ((string)(this["D_F1tMovX"])); }
            set { this["D_F1tMovX"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string D_F1tMovY
        {
            get { return ((string)(this["D_F1tMovY"])); }
            set { this["D_F1tMovY"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string D_F6textBox1First
        {
            get { return ((string)(this["D_F6textBox1First"])); }
            set { this["D_F6textBox1First"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool D_OSP
        {
            get { return ((bool)(this["D_OSP"])); }
            set { this["D_OSP"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public string D_F5_TB_LoopMax
        {
            get { return ((string)(this["D_F5_TB_LoopMax"])); }
            set { this["D_F5_TB_LoopMax"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool D_F5checkBox1
        {
            get { return ((bool)(this["D_F5checkBox1"])); }
            set { this["D_F5checkBox1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool D_F5checkBoxSlash
        {
            get { return ((bool)(this["D_F5checkBoxSlash"])); }
            set { this["D_F5checkBoxSlash"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool D_F5checkBoxG51
        {
            get { return ((bool)(this["D_F5checkBoxG51"])); }
            set { this["D_F5checkBoxG51"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool D_F5checkBoxFirstZ
        {
            get { return ((bool)(this["D_F5checkBoxFirstZ"])); }
            set { this["D_F5checkBoxFirstZ"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool D_F5checkBox2
        {
            get { return ((bool)(this["D_F5checkBox2"])); }
            set { this["D_F5checkBox2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool D_F5checkBox4
        {
            get { return ((bool)(this["D_F5checkBox4"])); }
            set { this["D_F5checkBox4"] = value; }
        }
    }
}
