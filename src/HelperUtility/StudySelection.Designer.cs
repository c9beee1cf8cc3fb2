namespace HelperUtility
{
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using ColorInfo = global::TestColorPicker.ColorPicker.ColorInfo;
    using Strings = global::StringTable.StringTable;

    internal partial class StudySelection : Form
    {
        // Methods
        internal void SettingForIslandRev(int SGNo, byte OType, byte OSelect, Color UpColor, Color DownColor, int i)
        {
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo(Strings.GetString(0x75c0), UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo(Strings.GetString(0x75d4), DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
        
        internal void SettingForSignalBollFast(string InputText, int Input1, int AvgPeriodType, string AvgPeriod, string StdDeviation, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 7, i);
            this.InputPanel.label1.Text = InputText;
            this.InputPanel.label2.Text = Strings.GetString(0x528c);
            this.InputPanel.label3.Text = Strings.GetString(0x4fc2);
            this.InputPanel.label4.Text = Strings.GetString(0x24ad0);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.textBox3.Visible = true;
            this.InputPanel.textBox4.Visible = true;
            this.InputPanel.textBox3.Text = AvgPeriod;
            this.InputPanel.textBox4.Text = StdDeviation;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input1.SelectedIndex = Input1;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input2.SelectedIndex = AvgPeriodType;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo(Strings.GetString(0x75c0), UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo(Strings.GetString(0x75d4), DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
        
        internal void SettingForAndingSignals(int Ip1, int Ip2, int Ip3, int Ip4, int Ip5, int Ip6, int Ip7, int Ip8, int Ip9, int Ip10, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input4, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input5, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input6, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input7, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input8, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input10, 2, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.label5.Visible = true;
            this.InputPanel.label6.Visible = true;
            this.InputPanel.label7.Visible = true;
            this.InputPanel.label8.Visible = true;
            this.InputPanel.label9.Visible = true;
            this.InputPanel.label10.Visible = true;
            this.InputPanel.label1.Text = Strings.GetString(0x1cd68);
            this.InputPanel.label2.Text = Strings.GetString(0x1cd48);
            this.InputPanel.label3.Text = Strings.GetString(0x1cc6a);
            this.InputPanel.label4.Text = Strings.GetString(0x1cc5a);
            this.InputPanel.label5.Text = Strings.GetString(0x1cd58);
            this.InputPanel.label6.Text = Strings.GetString(0x1cd38);
            this.InputPanel.label7.Text = Strings.GetString(0x1ce8c);
            this.InputPanel.label8.Text = Strings.GetString(0x1cdf0);
            this.InputPanel.label9.Text = Strings.GetString(0x249ae);
            this.InputPanel.label10.Text = Strings.GetString(0x509e);
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input4.Visible = true;
            this.InputPanel.Input5.Visible = true;
            this.InputPanel.Input6.Visible = true;
            this.InputPanel.Input7.Visible = true;
            this.InputPanel.Input8.Visible = true;
            this.InputPanel.Input10.Visible = true;
            this.InputPanel.Input10.SelectedIndex = this.FindMatchingIndex(Ip10, StudySettings.SubInputRec.Input10, this.InputPanel.Input10);
            this.InputPanel.Input1.SelectedIndex = this.FindMatchingIndex(Ip1, StudySettings.SubInputRec.Input1, this.InputPanel.Input1);
            this.InputPanel.Input2.SelectedIndex = this.FindMatchingIndex(Ip2, StudySettings.SubInputRec.Input2, this.InputPanel.Input2);
            this.InputPanel.Input3.SelectedIndex = this.FindMatchingIndex(Ip3, StudySettings.SubInputRec.Input3, this.InputPanel.Input3);
            this.InputPanel.Input4.SelectedIndex = this.FindMatchingIndex(Ip4, StudySettings.SubInputRec.Input4, this.InputPanel.Input4);
            this.InputPanel.Input5.SelectedIndex = this.FindMatchingIndex(Ip5, StudySettings.SubInputRec.Input5, this.InputPanel.Input5);
            this.InputPanel.Input6.SelectedIndex = this.FindMatchingIndex(Ip6, StudySettings.SubInputRec.Input6, this.InputPanel.Input6);
            this.InputPanel.Input7.SelectedIndex = this.FindMatchingIndex(Ip7, StudySettings.SubInputRec.Input7, this.InputPanel.Input7);
            this.InputPanel.Input8.SelectedIndex = this.FindMatchingIndex(Ip8, StudySettings.SubInputRec.Input8, this.InputPanel.Input8);
            this.InputPanel.textBox9.Visible = true;
            this.InputPanel.textBox9.Text = Ip9.ToString();
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo(Strings.GetString(0x75c0), UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo(Strings.GetString(0x75d4), DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
        
        internal void SettingForPSar(string l1, int l1v, string l2, int l2v, string l3, string l3v, string l4, string l4v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.label1.Text = l1;
            this.InputPanel.label2.Text = l2;
            this.InputPanel.label3.Text = l3;
            this.InputPanel.label4.Text = l4;
            this.InputPanel.textBox3.Visible = true;
            this.InputPanel.textBox4.Visible = true;
            this.InputPanel.textBox3.Text = l3v;
            this.InputPanel.textBox4.Text = l4v;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input1.SelectedIndex = l1v;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input2.SelectedIndex = l2v;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo(Strings.GetString(0x75c0), UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo(Strings.GetString(0x75d4), DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
        
        internal void SettingForSwing(int Input1, int Input2, string Pricechange, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label1.Text = Strings.GetString(0x56e6);
            this.InputPanel.label2.Text = Strings.GetString(0x5714);
            this.InputPanel.label3.Text = Strings.GetString(0x249c8);
            this.InputPanel.textBox3.Visible = true;
            this.InputPanel.textBox3.Text = Pricechange;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input1.SelectedIndex = Input1;
            this.InputPanel.Input2.SelectedIndex = Input2;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo(Strings.GetString(0x75c0), UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo(Strings.GetString(0x75d4), DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
        
        internal void SettingForSwingGan(int Input1, int Input2, string Pricechange, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label1.Text = Strings.GetString(0x56e6);
            this.InputPanel.label2.Text = Strings.GetString(0x5714);
            this.InputPanel.label3.Text = Strings.GetString(0x249c8);
            this.InputPanel.textBox3.Visible = true;
            this.InputPanel.textBox3.Text = Pricechange;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input1.SelectedIndex = Input1;
            this.InputPanel.Input2.SelectedIndex = Input2;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo(Strings.GetString(0x75c0), UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo(Strings.GetString(0x75d4), DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
        
        internal void SettingForHelkinAshi(int SGNo, byte OType, byte OSelect, Color UpColor, Color DownColor, int i)
        {
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo(Strings.GetString(0x75c0), UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo(Strings.GetString(0x75d4), DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
        
        internal void SettingForSuperTrend(string l1, int l1v, string l2, int l2v, string l3, int l3v, string l4, string l4v, string l5, string l5v, string l6v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.label5.Visible = true;
            this.InputPanel.label6.Visible = true;
            this.InputPanel.label1.Text = l1;
            this.InputPanel.label2.Text = l2;
            this.InputPanel.label3.Text = l3;
            this.InputPanel.label4.Text = l4;
            this.InputPanel.label5.Text = l5;
            this.InputPanel.label6.Text = Strings.GetString(0x503c);
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input1.SelectedIndex = this.FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, this.InputPanel.Input1);
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input2.SelectedIndex = this.FindMatchingIndex(l2v, StudySettings.SubInputRec.Input2, this.InputPanel.Input2);
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input3.SelectedIndex = this.FindMatchingIndex(l3v, StudySettings.SubInputRec.Input3, this.InputPanel.Input3);
            this.InputPanel.textBox4.Text = l4v;
            this.InputPanel.textBox5.Text = l5v;
            this.InputPanel.textBox6.Text = l6v;
            this.InputPanel.textBox4.Visible = true;
            this.InputPanel.textBox5.Visible = true;
            this.InputPanel.textBox6.Visible = true;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo(Strings.GetString(0x75c0), UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo(Strings.GetString(0x75d4), DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
        
        internal void SettingForAroonOsc(int l1v, int l2v, string Bars, int SGNo, Color UpColor, Color DownColor, string OB, string OS, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.InputPanel.label1.Text = Strings.GetString(0x24a4c);
            this.InputPanel.label2.Text = Strings.GetString(0x24a68);
            this.InputPanel.label3.Text = Strings.GetString(0x5090);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.textBox3.Visible = true;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input1.SelectedIndex = l1v;
            this.InputPanel.Input2.SelectedIndex = l2v;
            this.InputPanel.textBox3.Text = Bars;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo(Strings.GetString(0x75c0), UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo(Strings.GetString(0x75d4), DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.InputPanel.groupBoxLimits.Visible = true;
            this.InputPanel.groupBox3.Visible = true;
            this.InputPanel.textBoxOB.Text = OB;
            this.InputPanel.textBoxOS.Text = OS;
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
        
        internal void SettingForRSIUpDwnAvg(string InputText, int Inpu1, string R, int SGNo, string Text, Color UpColor, Color DownColor, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label1.Text = InputText;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label2.Text = Text;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input1.SelectedIndex = Inpu1;
            this.InputPanel.textBox2.Visible = true;
            this.InputPanel.textBox2.Text = R;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo(Strings.GetString(0x75c0), UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo(Strings.GetString(0x75d4), DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
        
        internal void SettingForWilliamPcntR(int lv, int l2v, int l3v, string Bars, int SGNo, Color UpColor, Color DownColor, string OB, string OS, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            this.InputPanel.label1.Text = Strings.GetString(0x6650);
            this.InputPanel.label2.Text = Strings.GetString(0x249ea);
            this.InputPanel.label3.Text = Strings.GetString(0x24a06);
            this.InputPanel.label4.Text = Strings.GetString(0x5090);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.textBox4.Visible = true;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input1.SelectedIndex = lv;
            this.InputPanel.Input2.SelectedIndex = l2v;
            this.InputPanel.Input3.SelectedIndex = l3v;
            this.InputPanel.textBox4.Text = Bars;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo(Strings.GetString(0x75c0), UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo(Strings.GetString(0x75d4), DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.InputPanel.groupBoxLimits.Visible = true;
            this.InputPanel.groupBox3.Visible = true;
            this.InputPanel.textBoxOB.Text = OB;
            this.InputPanel.textBoxOS.Text = OS;
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
        
        internal void SettingForROCP(string Label1, int Input1, string ROCPeriod, int AvgPeriodType, string AvgPeriod, int SGNo, Color UpColor, Color DownColor, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 7, i);
            this.InputPanel.label1.Text = Label1;
            this.InputPanel.label2.Text = Strings.GetString(0x24ae4);
            this.InputPanel.label3.Text = Strings.GetString(0x528c);
            this.InputPanel.label4.Text = Strings.GetString(0x4fc2);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.textBox2.Visible = true;
            this.InputPanel.textBox4.Visible = true;
            this.InputPanel.Input1.SelectedIndex = Input1;
            this.InputPanel.Input3.SelectedIndex = AvgPeriodType;
            this.InputPanel.textBox2.Text = ROCPeriod;
            this.InputPanel.textBox4.Text = AvgPeriod;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo(Strings.GetString(0x75c0), UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo(Strings.GetString(0x75d4), DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
        
        internal void SettingForQStick(string l1, int l1v, string l2, int l2v, string l3, int l3v, string l4, string l4v, string l5, int l5v, string l6, string l6v, int SGNo, Color UpColor, Color DownColor, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 7, i);
            this.ADDComboBoxValues(this.InputPanel.Input5, 7, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.label5.Visible = true;
            this.InputPanel.label6.Visible = true;
            this.InputPanel.label1.Text = l1;
            this.InputPanel.label2.Text = l2;
            this.InputPanel.label3.Text = l3;
            this.InputPanel.label4.Text = l4;
            this.InputPanel.label5.Text = l5;
            this.InputPanel.label6.Text = l6;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input1.SelectedIndex = l1v;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input2.SelectedIndex = l2v;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input3.SelectedIndex = l3v;
            this.InputPanel.Input5.Visible = true;
            this.InputPanel.Input5.SelectedIndex = l5v;
            this.InputPanel.textBox4.Text = l4v;
            this.InputPanel.textBox6.Text = l6v;
            this.InputPanel.textBox4.Visible = true;
            this.InputPanel.textBox6.Visible = true;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo(Strings.GetString(0x75c0), UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo(Strings.GetString(0x75d4), DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
        
        internal void SettingForCommChnlInd(int lv, int l2v, int l3v, string Bars, int SGNo, Color UpColor, Color DownColor, string OB, string OS, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            this.InputPanel.label1.Text = Strings.GetString(0x6650);
            this.InputPanel.label2.Text = Strings.GetString(0x249ea);
            this.InputPanel.label3.Text = Strings.GetString(0x24a06);
            this.InputPanel.label4.Text = Strings.GetString(0x5090);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.textBox4.Visible = true;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input1.SelectedIndex = lv;
            this.InputPanel.Input2.SelectedIndex = l2v;
            this.InputPanel.Input3.SelectedIndex = l3v;
            this.InputPanel.textBox4.Text = Bars;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo(Strings.GetString(0x75c0), UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo(Strings.GetString(0x75d4), DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.InputPanel.groupBoxLimits.Visible = true;
            this.InputPanel.groupBox3.Visible = true;
            this.InputPanel.textBoxOB.Text = OB;
            this.InputPanel.textBoxOS.Text = OS;
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
    }
}
