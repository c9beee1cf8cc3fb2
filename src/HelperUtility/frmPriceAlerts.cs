/*
 * Keeps a grid of price alerts, loads it from IntellectAlerts.csv when constructed and writes it
 * back when Save is pressed. The user picks a scrip (through the selection dialog or showname),
 * sets condition, direction and rate, and ADD puts a row in the grid and asks the feed for that
 * scrip; Delete removes the row and drops the scrip. Each broadcast record of kind 'A' or 'H' is
 * moved to the UI thread and checked against the grid rows. A match writes the time into the row,
 * beeps on a pool thread and shows a taskbar popup from a new thread. Columns are used by index: 0
 * exchange char, 1 scrip code, 2 name, 3 "Target"/"Per", 4 "Above"/"Below", 5 rate, 6 time
 * reached, 7 HTML-encoded description, 8 order type.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using HelperUtility.Properties;
using System.Linq;
using System.Net;
using System.Collections.Generic;
using System.Threading;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
public class frmPriceAlerts : DockContent
{
#pragma warning disable 0169
#pragma warning disable 0649

/// <summary>
/// The scrip picked for the next alert, set by buttonAddScrip_Click or showname and read by
/// buttonShow_Click; FExchCode 0 means nothing is picked yet, and ADD then does nothing.
/// </summary>
public char FExch;
public int FExchCode;
/// <summary>
/// Grid row last clicked or deleted.
/// </summary>
public int Row;
public string FName;
/// <summary>
/// Set false by LoadDataGridView and true by FrmAlerts_Shown, so loaded alerts are sent to the feed
/// only once.
/// </summary>
private bool isGridLoaded;
private FormScripSelection formScripSelection;
private bool showBottomPanel;

/// <summary>
/// kernel32 Beep, frequency in hertz and duration in milliseconds; it blocks for the duration, so
/// it is only called through beepDel.BeginInvoke.
/// </summary>
[DllImport("kernel32.dll")]
extern public static bool Beep(int frequency, int duration);

/// <summary>
/// Beep settings used on every match; the constructor sets 800 Hz for 600 ms.
/// </summary>
public int freq;
public int dur;
private bool FoundCondn;
private ExchDataForIQS[] ExchData;
private BroadCastConverterObj BCast;

private BeepDel beepDel;

private delegate bool BeepDel(int frequency, int duration);

private static string AppPath = Path.GetDirectoryName(Application.ExecutablePath);
/// <summary>
/// Popup window shown on each match.
/// </summary>
private FrmTaskbarNotifier taskBarNotify;
/// <summary>
/// Message text handed from the feed handler to poping, which runs later on another thread.
/// </summary>
private string greetings;

/// <summary>
/// Returns false after Escape and for other keys without calling the base, so the key is left for
/// the focused control. Escape calls Close, which FrmAlerts_FormClosing may turn into a hide.
/// </summary>
protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
{
    if (keyData == Keys.Escape)
    {
        this.Close();
    }
    else if (keyData == Keys.Delete && !(this.ActiveControl is TextBoxBase))
    {
        // Delete removes the selected alert unless a text box is being edited. Returning true
        // stops the grid from also handling the key.
        this.buttonDelete_Click(null, null);
        return true;
    }
    return false;
}

protected override string GetPersistString()
{
	// Layout string for the docking panel: type name and window title joined by a comma.
	return GetType().ToString() + "," + Text;
}

/// <summary>
/// The order matters: controls exist only after InitializeComponent, the grid is filled before the
/// feed handler is attached, and beepDel is created before the subscription so the handler never
/// finds it null.
/// </summary>
public frmPriceAlerts(BroadCastConverterObj BCast)
{
    this.showBottomPanel = true;
    this.freq = 800;
    this.dur = 600;
    this.taskBarNotify = new FrmTaskbarNotifier();
    this.greetings = "";
    this.InitializeComponent();
    ExchData = BCast.ExchData;
    this.BCast = BCast;
    formScripSelection = new FormScripSelection(BCast);
    // Index 0 is "Limit", the first item in the order type list.
    ComboBoxOrderType.SelectedIndex = 0;
    this.BCast.Alerts = this;
    this.LoadDataGridView();
    beepDel = new BeepDel(Beep);
    this.BCast.BMDataOut += new BMDataOutDelegate(BCast_BMDataOut);

    dataGridViewAlerts.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
    dataGridViewAlerts.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
    dataGridViewAlerts.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
    dataGridViewAlerts.Font = Constants.FONT_TYPE;
    dataGridViewAlerts.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
    dataGridViewAlerts.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
    dataGridViewAlerts.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
    dataGridViewAlerts.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
    dataGridViewAlerts.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
    dataGridViewAlerts.BackgroundColor = Constants.MODULE_BACK_COLOR;
    dataGridViewAlerts.ReadOnly = true;
    dataGridViewAlerts.AllowUserToResizeRows = false;
    dataGridViewAlerts.MultiSelect = false;

    this.BackColor = Constants.MODULE_BACK_COLOR;
    this.ForeColor = Constants.MODULE_FORE_COLOR;
    this.panelAlertAdvance.BackColor = Constants.MODULE_BACK_COLOR;
    this.panelAlertAdvance.ForeColor = Constants.MODULE_FORE_COLOR;
    this.groupBoxType.BackColor = Constants.MODULE_BACK_COLOR;
    this.groupBoxType.ForeColor = Constants.MODULE_FORE_COLOR;
    this.groupBoxConditionNFO.BackColor = Constants.MODULE_BACK_COLOR;
    this.groupBoxConditionNFO.ForeColor = Constants.MODULE_FORE_COLOR;
    this.LabelScrip.BackColor = Constants.MODULE_BACK_COLOR;
    this.LabelScrip.ForeColor = Constants.MODULE_FORE_COLOR;
    this.label5.BackColor = Constants.MODULE_BACK_COLOR;
    this.label5.ForeColor = Constants.MODULE_FORE_COLOR;
    this.buttonShow.BackColor = Constants.MODULE_BACK_COLOR;
    this.buttonShow.ForeColor = Constants.MODULE_FORE_COLOR;
    this.AddAlert.BackColor = Constants.MODULE_BACK_COLOR;
    this.AddAlert.ForeColor = Constants.MODULE_FORE_COLOR;
    this.buttonDelete.BackColor = Constants.MODULE_BACK_COLOR;
    this.buttonDelete.ForeColor = Constants.MODULE_FORE_COLOR;
    this.checkBoxRepeat.BackColor = Constants.MODULE_BACK_COLOR;
    this.checkBoxRepeat.ForeColor = Constants.MODULE_FORE_COLOR;
    this.label1.BackColor = Constants.MODULE_BACK_COLOR;
    this.label1.ForeColor = Constants.MODULE_FORE_COLOR;
    this.buttonSave.BackColor = Constants.MODULE_BACK_COLOR;
    this.buttonSave.ForeColor = Constants.MODULE_FORE_COLOR;

    taskBarNotify.SetBackgroundBitmap(Resources.Yellow_alert_box, Color.Black);
    //set size of popup window
    taskBarNotify.ContentRectangle = new Rectangle(15, 12, 400, 36);
    //set font color
    taskBarNotify.NormalContentColor = Color.Black;


}

/// <summary>
/// Row 0 of the file is a header and is skipped; each later line is split on commas and fills one
/// grid row, up to the number of grid columns. A header plus three lines gives three rows. If the
/// file is missing or holds only the header, the grid keeps one blank row. Descriptions were saved
/// with commas written as &amp;#44;, so splitting on commas keeps them whole; they stay encoded in
/// the grid until a match decodes them.
/// </summary>
private void LoadDataGridView()
{
	List<string> TempList = new List<string>();
	List<string> DataArray = new List<string>();
	
	// The grid always keeps at least one row; a row whose column 0 is empty counts as a free slot.
	dataGridViewAlerts.RowCount = 1;
	ClearRow();
	isGridLoaded = false;
	if (!File.Exists(BroadCastConverterObj.AlertsPath + "IntellectAlerts.csv"))
		return;
	TempList.AddRange(File.ReadAllLines(BroadCastConverterObj.AlertsPath + "IntellectAlerts.csv"));
	if (TempList.Count < 2)
	{
		TempList.Clear();
		return;
	}
	for (int i = 1; i < TempList.Count; i++)
	{
		DataArray.AddRange(TempList[i].Split(','));
		dataGridViewAlerts.RowCount = i - 1 + 1;
		for (int j = 0; j < Math.Min(DataArray.Count, dataGridViewAlerts.ColumnCount); j++)
		{
			dataGridViewAlerts[j, i - 1].Value = DataArray[j];
		}
		DataArray.Clear();

	}
	TempList.Clear();
}

private void dataGridViewAlerts_Sorted(object sender, EventArgs e)
{
	// Wired to the form's Load event: clears the current cell so no row shows as selected.
	dataGridViewAlerts.CurrentCell = null;
}

private void ClearRow()
{
    // Blanks row 0 with empty strings, which the rest of the code treats as no alert.
    for (int i = 0; i < dataGridViewAlerts.ColumnCount; i++)
    {
        dataGridViewAlerts[i, 0].Value = "";
    }
}

/// <summary>
/// Handler of the ADD button. A rate that is empty or exactly "0" is refused; one that is not a
/// number throws in Convert.ToSingle and is only logged.
/// </summary>
private void buttonShow_Click(object sender, EventArgs e)
{
    try
    {
        if (AdvEditRate.Text == "" || AdvEditRate.Text == null || AdvEditRate.Text == "0")
        {
            System.Windows.Forms.MessageBox.Show("Please enter Rate", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }

        if (FExchCode == 0)
        {
            return;
        }
        // TabIndex 1 is the Per button in groupBoxCondition and the Below button in groupBoxType,
        // so this pair is refused. Column 3 below is filled from groupBoxConditionNFO's tags
        // instead.
        if (GetSelectedRadioButtonText(groupBoxCondition) == 1 && GetSelectedRadioButtonText(groupBoxType) == 1)
        {
            MessageBox.Show("Target Cannot go with Percent Change!");
            return;
        }

        // A blank last row is reused; otherwise a row is added. After loading an empty file,
        // RowCount is 1 with column 0 empty, so the first alert goes into row 0.
        if (Convert.ToString(dataGridViewAlerts[0, dataGridViewAlerts.RowCount - 1].Value) != "")
            dataGridViewAlerts.RowCount++;

        int rowNum = dataGridViewAlerts.RowCount - 1;

        dataGridViewAlerts[0, rowNum].Value = FExch;
        dataGridViewAlerts[1, rowNum].Value = FExchCode.ToString();
        dataGridViewAlerts[2, rowNum].Value = FName;
        if (IntellectExtensions.GetSelectedRadioButtonTag(this.groupBoxConditionNFO) == 0)
        {
            dataGridViewAlerts[3, rowNum].Value = "Target";
        }
        else
        {
            dataGridViewAlerts[3, rowNum].Value = "Per";
        }
        if (GetSelectedRadioButtonText(groupBoxType) == 0)
        { dataGridViewAlerts[4, rowNum].Value = "Above"; }
        else
        { dataGridViewAlerts[4, rowNum].Value = "Below"; }
        if (GetSelectedRadioButtonText(groupBoxCondition) == 0)
        {
            dataGridViewAlerts[5, rowNum].Value = Convert.ToSingle(AdvEditRate.Text);
        }
        else
        {
            dataGridViewAlerts[5, rowNum].Value = Convert.ToSingle(AdvEditRate.Text);
        }
        dataGridViewAlerts[6, rowNum].Value = "";
        // HtmlEncode leaves commas alone; SaveFile replaces them separately.
        dataGridViewAlerts[7, rowNum].Value = WebUtility.HtmlEncode(textBoxFollowDiscription.Text);
        dataGridViewAlerts[8, rowNum].Value = ComboBoxOrderType.Text;
        textBoxFollowDiscription.Clear();
        this.AdvEditRate.Text = "0";
        // Asks the feed for this scrip; buttonDelete_Click sends false for the same scrip.
        BCast.SendScripCodeToIQSIfSelective(FExch, FExchCode, true);
        dataGridViewAlerts.CurrentCell = null;
    }
    catch (Exception ex)
    {
        ex.Log();
    }
}

/// <summary>
/// Returns the TabIndex of the checked radio button, 0 or 1 for the buttons set up in
/// InitializeComponent.
/// </summary>
public byte GetSelectedRadioButtonText(System.Windows.Forms.GroupBox grb)
{
	return Convert.ToByte(grb.Controls.OfType<RadioButton>().SingleOrDefault(rad => rad.Checked).TabIndex);
}

/// <summary>
/// Also reached through the Delete key. The scrip is removed from the feed before its row goes.
/// </summary>
private void buttonDelete_Click(object sender, EventArgs e)
{
    try
    {
        if (dataGridViewAlerts.CurrentCell == null)
            return;

        Row = dataGridViewAlerts.CurrentCell.RowIndex;

        if (Row == -1)
            return;
        BCast.SendScripCodeToIQSIfSelective(Convert.ToChar(dataGridViewAlerts[0, Row].Value), Convert.ToInt32(dataGridViewAlerts[1, Row].Value), false);
        // The last remaining row is blanked rather than removed, so the grid keeps its one-row
        // minimum.
        if (dataGridViewAlerts.RowCount > 1)
            dataGridViewAlerts.Rows.RemoveAt(Row);
        else
        {
            for (int i = 0; i < dataGridViewAlerts.ColumnCount; i++)
            {
                dataGridViewAlerts[i, 0].Value = "";
            }
        }

        dataGridViewAlerts.CurrentCell = null;
    }
    catch (Exception ex)
    {
        ex.Log();
    }
}

private void dataGridViewAlerts_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
{
Row = e.RowIndex;
}

private void buttonAddScrip_Click(object sender, EventArgs e)
{
try{	
	// Modal; FScripPos -1 after the dialog means no scrip was chosen, and the earlier pick stays.
	formScripSelection.ShowDialog(this);
	if (formScripSelection.FScripPos == -1)
		return;
	
	int i = formScripSelection.FExchPos;
	int j = formScripSelection.FScripPos;
	// Desc is a character buffer; only its first DescLength characters form the name.
	LabelScrip.Text = new string(ExchData[i].ScripData[j].Desc, 0, ExchData[i].ScripData[j].DescLength);
    this.AdvEditRate.Text = "0";
	
	FExch = formScripSelection.FExch;
	FExchCode = formScripSelection.FCode;
	FName = formScripSelection.FDesc;	
}
catch(Exception ex) { ex.Log();}	
}

/// <summary>
/// For each row with an exchange, checked when Repeat is on or no time has been written yet, and
/// matching the record's exchange and scrip, a value is taken from the record: LTP ('A') or
/// IndexValue ('H') for Target rows, CumQty ('A') or ExchQty ('H') otherwise. Above fires when the
/// value is at least the rate and Below when it is at most the rate, so an equal value fires both.
/// With Above at 100, 100.5 fires and 99 is skipped.
/// </summary>
private void BCast_BMDataOut(IBcastCompleteRec BcastData)
{
    try
    {
        if (BcastData.ZJunk3 == 'A' || BcastData.ZJunk3 == 'H')
        {
            // The grid is only touched on the UI thread.
            if (this.InvokeRequired)
            {
                // Sends the same record back to this method on the UI thread and stops here.
                this.BeginInvoke(new BMDataOutDelegate(BCast_BMDataOut), BcastData);
                return;
            }
            string mess = "";
            for (int i = 0; i < dataGridViewAlerts.RowCount; i++)
            {
                if (dataGridViewAlerts[0, i].Value.ToString().Trim() == "")
                    continue;
                if (checkBoxRepeat.Checked || dataGridViewAlerts[6, i].Value.ToString().Trim() == "")
                {
                    char ExchChar = Convert.ToChar(dataGridViewAlerts[0, i].Value);
                    int ScripCode = Convert.ToInt32(dataGridViewAlerts[1, i].Value);
                    if (ExchChar == BcastData.ExchChar && ScripCode == BcastData.ScripCode
                        && dataGridViewAlerts[5, i].Value.ToString().Trim() != "")
                    {
                        float AlertRate = Convert.ToSingle(dataGridViewAlerts[5, i].Value);

                        float BCRate = 0;

                        if (dataGridViewAlerts[3, i].Value.ToString() == "Target")
                        {
                            if (BcastData.ZJunk3 == 'A')
                            {
                                BCRate = BcastData.LTP;
                            }
                            else if (BcastData.ZJunk3 == 'H')
                            {
                                BCRate = BcastData.IndexValue;
                            }
                        }
                        else
                            if (BcastData.ZJunk3 == 'A')
                        {
                            BCRate = BcastData.CumQty;
                        }
                        else if (BcastData.ZJunk3 == 'H')
                        {
                            BCRate = BcastData.ExchQty;
                        }

                        if (dataGridViewAlerts[4, i].Value.ToString() == "Below" && BCRate > AlertRate)
                            continue;
                        if (dataGridViewAlerts[4, i].Value.ToString() == "Above" && BCRate < AlertRate)
                            continue;

                        // Time of the record, written as H:mm:ss without a leading zero on the
                        // hour, for example 9:05:03; a non-empty column 6 stops later matches
                        // unless Repeat is on.
                        DateTime date = BcastData.Time.ToDateTime();
                        string value = date.ToString("H:mm:ss");
                        dataGridViewAlerts[6, i].Value = value;
                        // Runs Beep on a pool thread so the UI thread does not wait; Response ends
                        // the call.
                        beepDel.BeginInvoke(freq, dur, new AsyncCallback(Response), null);
                        // Popup text: time, name, condition, direction, rate and the decoded
                        // description, joined by commas.
                        mess = value + ","
                                              + dataGridViewAlerts[2, i].Value + "," + dataGridViewAlerts[3, i].Value + ","
                                              + dataGridViewAlerts[4, i].Value + "," + dataGridViewAlerts[5, i].Value + "," +
                                               WebUtility.HtmlDecode(dataGridViewAlerts[7, i].Value.ToString());

                        Control.CheckForIllegalCrossThreadCalls = false;
                        // The new thread does not get the text directly; poping reads greetings
                        // when it runs.
                        greetings = mess;
                        Thread pop = new Thread(new ThreadStart(ThreadProcSafe));
                        pop.Start();
                    }
                }
            }

        }
    }
    catch (Exception e)
    {
        e.Log();
    }
}

/// <summary>
/// Sets the same picked-scrip fields as buttonAddScrip_Click for a caller outside this form, and
/// resets the rate box to "0".
/// </summary>
public void showname(TNewExchangesMO exch, int exCode, string fullName)
{
	LabelScrip.Text = fullName;
	AdvEditRate.Text = "0";
	FExchCode = exCode;
	FName = fullName;
	FExch = exch.GetDescription();
}

/// <summary>
/// Runs on the thread started for a match; Invoke runs poping on the popup's own thread and waits
/// until it returns.
/// </summary>
private void  ThreadProcSafe()
{
    taskBarNotify.Invoke(new MethodInvoker(poping));
}

internal void poping()
{
    // Shows the text held in greetings at the moment it runs.
    taskBarNotify.Show("", greetings, 1000, 5000, 1000,""); 
}

private void Response(IAsyncResult result)
{
 // Where kernel32's Beep is missing (Mono), EndInvoke rethrows its EntryPointNotFoundException
 // here, on a pool thread, where it would end the program.
 try
 {
  beepDel.EndInvoke(result);
 }
 catch (EntryPointNotFoundException ex)
 {
  ex.Log();
 }
}

private void textBoxFollowRate_TextChanged(string txt, int col, char exch, int code)
{
	try
	{
		FoundCondn = true;
	}
	catch(Exception ex){ ex.Log();}
}

/// <summary>
/// Asks the feed for every loaded alert that has no time reached, so data starts arriving once the
/// window is first shown.
/// </summary>
private void FrmAlerts_Shown(object sender, EventArgs e)
{
	try{
	if (this.isGridLoaded) return;
	for (int i = 0; i < dataGridViewAlerts.RowCount; i++)
	{
		// The casts compare strings, so a cell holding a char or float is treated as not empty.
		if ((string)dataGridViewAlerts[0, i].Value != "" && (string)dataGridViewAlerts[6, i].Value == "")
		{
			char ExchChar = Convert.ToChar(dataGridViewAlerts[0, i].Value);
			int ScripCode = Convert.ToInt32(dataGridViewAlerts[1, i].Value);
			BCast.SendScripCodeToIQSIfSelective(ExchChar, ScripCode, true);
		}
	}
	this.isGridLoaded = true;
	}
	catch(Exception ex){ ex.Log();}
}

private void FrmAlerts_FormClosing(object sender, FormClosingEventArgs e)
{
    try
    {
        // A user close is cancelled and the form is hidden instead, so the form and its feed
        // handler stay alive and alerts keep firing; any other close really closes it.
        if (e.CloseReason != CloseReason.UserClosing) return;
        // Cancelling stops disposal, so the feed handler attached in the constructor keeps firing
        // while the window is hidden.
        e.Cancel = true;
        this.Hide();
        if (this.Owner != null)
            this.Owner.Select();
    }
    catch (Exception ex)
    {
        ex.Log();
    }
}

/// <summary>
/// The file is deleted and fully rewritten. Blank rows and rows that already have a time reached
/// are left out, so triggered alerts are not saved. A row is written like
/// "N,1234,ABC,Target,Above,250,,note,Limit". Commas in column 7 become &amp;#44; so
/// LoadDataGridView splits the line into the same columns; HtmlDecode in the feed handler turns
/// them back into commas.
/// </summary>
internal void SaveFile()
{
	List<String> TempList = new List<String>();

	if (File.Exists(BroadCastConverterObj.AlertsPath + "IntellectAlerts.csv"))
		File.Delete(BroadCastConverterObj.AlertsPath + "IntellectAlerts.csv");

	TempList.Add("Exch,ScripCode,FullName,Condition,Rate,TimeReached,Description,OrderType");
	for (int i = 0; i < dataGridViewAlerts.RowCount; i++)
	{
		if (Convert.ToString(dataGridViewAlerts[0, i].Value) == "" || dataGridViewAlerts[6, i].Value.ToString() != "")
			continue;

		string Temp = "";

		Temp = dataGridViewAlerts[0, i].Value.ToString();

		for (int j = 1; j < dataGridViewAlerts.ColumnCount; j++)
			Temp = Temp + "," + (j == 7 ? dataGridViewAlerts[j, i].Value.ToString().Replace(",", "&#44;") : dataGridViewAlerts[j, i].Value.ToString());

		TempList.Add(Temp);
	}

	File.WriteAllLines(BroadCastConverterObj.AlertsPath + "IntellectAlerts.csv", TempList);	
}

private void panelAlertAdvanceExpander_Click(object sender, EventArgs e)
{
    // showBottomPanel tracks whether the input panel is visible; the expander image is swapped to
    // match.
    if (showBottomPanel)
    {
        this.panelAlertAdvanceExpander.Image = Resources.Exp_Down;
        this.panelAlertAdvance.Visible = false;
    }
    else
    {
        this.panelAlertAdvanceExpander.Image = Resources.Exp_Up;
        this.panelAlertAdvance.Visible = true;
    }
    showBottomPanel = !showBottomPanel;
}

private void AdvEditRate_Leave(object sender, EventArgs e)
{
    // An empty box also fails the parse, so leaving it empty shows the message too.
    if (!IsValidFloat(AdvEditRate.Text))
    {
        System.Windows.Forms.MessageBox.Show("Please Enter Valid Rate", "IBPS", MessageBoxButtons.OK, MessageBoxIcon.Information);
        AdvEditRate.Clear();
    }
}

private static bool IsValidFloat(string text)
{
    float rate;
    return float.TryParse(text, out rate);
}

private void buttonSave_Click(object sender, EventArgs e)
{
    SaveFile();
}

private void dataGridViewAlerts_CellClick(object sender, DataGridViewCellEventArgs e)
{
    // Header cells report index -1 and are ignored.
    if (e.ColumnIndex < 0 || e.RowIndex < 0)
        return;
    dataGridViewAlerts.CurrentCell = dataGridViewAlerts[e.ColumnIndex, e.RowIndex];
}

protected override void Dispose(bool disposing)
{
	if (disposing && components != null)
        components.Dispose();

    base.Dispose(disposing);
}

/// <summary>
/// The grid gets nine columns (Exchange through Type1); the code reaches them only by index, and
/// the last one, OrderType, is hidden. Exch, Code, Symbol and the other columns created at the
/// start are not added to the grid.
/// </summary>
private void InitializeComponent()
{
    this.buttonShow = new System.Windows.Forms.Button();
    this.groupBoxCondition = new System.Windows.Forms.GroupBox();
    this.radioButtonTarget = new System.Windows.Forms.RadioButton();
    this.radioButtonPercent = new System.Windows.Forms.RadioButton();
    this.groupBoxType = new System.Windows.Forms.GroupBox();
    this.radioButtonAbove = new System.Windows.Forms.RadioButton();
    this.radioButtonBelow = new System.Windows.Forms.RadioButton();
    this.AdvEditRate = new System.Windows.Forms.TextBox();
    this.AddAlert = new System.Windows.Forms.Button();
    this.buttonDelete = new System.Windows.Forms.Button();
    this.textBoxFollowDiscription = new System.Windows.Forms.TextBox();
    this.Exch = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Condition = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Rate = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.TimeReached = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.label1 = new System.Windows.Forms.Label();
    this.ComboBoxOrderType = new System.Windows.Forms.ComboBox();
    this.groupBoxConditionNFO = new System.Windows.Forms.GroupBox();
    this.radioButtonTargetNFO = new System.Windows.Forms.RadioButton();
    this.radioButtonPercentNFO = new System.Windows.Forms.RadioButton();
    this.label5 = new System.Windows.Forms.Label();
    this.LabelScrip = new System.Windows.Forms.Label();
    this.label4 = new System.Windows.Forms.Label();
    this.panelAlertAdvance = new System.Windows.Forms.Panel();
    this.buttonSave = new System.Windows.Forms.Button();
    this.checkBoxRepeat = new System.Windows.Forms.CheckBox();
    this.panelAlertAdvanceExpander = new System.Windows.Forms.Button();
    this.dataGridViewAlerts = new System.Windows.Forms.DataGridView();
    this.Exchange = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Description1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Target = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Per = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Above = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Below = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Condition1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.Type1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.groupBoxCondition.SuspendLayout();
    this.groupBoxType.SuspendLayout();
    this.groupBoxConditionNFO.SuspendLayout();
    this.panelAlertAdvance.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlerts)).BeginInit();
    this.SuspendLayout();
    // 
    // buttonShow
    // 
    this.buttonShow.BackColor = System.Drawing.SystemColors.Control;
    this.buttonShow.ForeColor = System.Drawing.Color.Black;
    this.buttonShow.Location = new System.Drawing.Point(8, 16);
    this.buttonShow.Name = "buttonShow";
    this.buttonShow.Size = new System.Drawing.Size(75, 23);
    this.buttonShow.TabIndex = 0;
    this.buttonShow.Text = "Scrip...";
    this.buttonShow.UseVisualStyleBackColor = false;
    this.buttonShow.Click += new System.EventHandler(this.buttonAddScrip_Click);
    // 
    // groupBoxCondition
    // 
    this.groupBoxCondition.Controls.Add(this.radioButtonTarget);
    this.groupBoxCondition.Controls.Add(this.radioButtonPercent);
    this.groupBoxCondition.ForeColor = System.Drawing.Color.Black;
    this.groupBoxCondition.Location = new System.Drawing.Point(102, 6);
    this.groupBoxCondition.Name = "groupBoxCondition";
    this.groupBoxCondition.Size = new System.Drawing.Size(97, 36);
    this.groupBoxCondition.TabIndex = 1;
    this.groupBoxCondition.TabStop = false;
    this.groupBoxCondition.Text = "Condition";
    // 
    // radioButtonTarget
    // 
    this.radioButtonTarget.AutoSize = true;
    this.radioButtonTarget.ForeColor = System.Drawing.Color.White;
    this.radioButtonTarget.Location = new System.Drawing.Point(55, 14);
    this.radioButtonTarget.Name = "radioButtonTarget";
    this.radioButtonTarget.Size = new System.Drawing.Size(41, 17);
    this.radioButtonTarget.TabIndex = 1;
    this.radioButtonTarget.Tag = "1";
    this.radioButtonTarget.Text = "Per";
    this.radioButtonTarget.UseVisualStyleBackColor = true;
    // 
    // radioButtonPercent
    // 
    this.radioButtonPercent.AutoSize = true;
    this.radioButtonPercent.Checked = true;
    this.radioButtonPercent.ForeColor = System.Drawing.Color.White;
    this.radioButtonPercent.Location = new System.Drawing.Point(6, 13);
    this.radioButtonPercent.Name = "radioButtonPercent";
    this.radioButtonPercent.Size = new System.Drawing.Size(48, 17);
    this.radioButtonPercent.TabIndex = 0;
    this.radioButtonPercent.TabStop = true;
    this.radioButtonPercent.Tag = "0";
    this.radioButtonPercent.Text = "Target";
    this.radioButtonPercent.UseVisualStyleBackColor = true;
    // 
    // groupBoxType
    // 
    this.groupBoxType.BackColor = System.Drawing.SystemColors.Control;
    this.groupBoxType.Controls.Add(this.radioButtonAbove);
    this.groupBoxType.Controls.Add(this.radioButtonBelow);
    this.groupBoxType.ForeColor = System.Drawing.Color.Black;
    this.groupBoxType.Location = new System.Drawing.Point(222, 6);
    this.groupBoxType.Name = "groupBoxType";
    this.groupBoxType.Size = new System.Drawing.Size(88, 36);
    this.groupBoxType.TabIndex = 2;
    this.groupBoxType.TabStop = false;
    this.groupBoxType.Text = "Type";
    // 
    // radioButtonAbove
    // 
    this.radioButtonAbove.AutoSize = true;
    this.radioButtonAbove.Checked = true;
    this.radioButtonAbove.ForeColor = System.Drawing.Color.White;
    this.radioButtonAbove.Location = new System.Drawing.Point(6, 13);
    this.radioButtonAbove.Name = "radioButtonAbove";
    this.radioButtonAbove.Size = new System.Drawing.Size(37, 17);
    this.radioButtonAbove.TabIndex = 0;
    this.radioButtonAbove.TabStop = true;
    this.radioButtonAbove.Tag = "0";
    this.radioButtonAbove.Text = "Above";
    this.radioButtonAbove.UseVisualStyleBackColor = true;
    // 
    // radioButtonBelow
    // 
    this.radioButtonBelow.AutoSize = true;
    this.radioButtonBelow.ForeColor = System.Drawing.Color.White;
    this.radioButtonBelow.Location = new System.Drawing.Point(49, 13);
    this.radioButtonBelow.Name = "radioButtonBelow";
    this.radioButtonBelow.Size = new System.Drawing.Size(37, 17);
    this.radioButtonBelow.TabIndex = 1;
    this.radioButtonBelow.Tag = "1";
    this.radioButtonBelow.Text = "Below";
    this.radioButtonBelow.UseVisualStyleBackColor = true;
    // 
    // AdvEditRate
    // 
    this.AdvEditRate.BackColor = System.Drawing.SystemColors.Window;
    this.AdvEditRate.Location = new System.Drawing.Point(316, 17);
    this.AdvEditRate.Name = "AdvEditRate";
    this.AdvEditRate.Size = new System.Drawing.Size(87, 20);
    this.AdvEditRate.TabIndex = 3;
    this.AdvEditRate.Text = "0";
    this.AdvEditRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
    this.AdvEditRate.Leave += new System.EventHandler(this.AdvEditRate_Leave);
    // 
    // AddAlert
    // 
    this.AddAlert.BackColor = System.Drawing.SystemColors.Control;
    this.AddAlert.ForeColor = System.Drawing.Color.Black;
    this.AddAlert.Location = new System.Drawing.Point(319, 42);
    this.AddAlert.Name = "AddAlert";
    this.AddAlert.Size = new System.Drawing.Size(75, 23);
    this.AddAlert.TabIndex = 4;
    this.AddAlert.Text = "&ADD";
    this.AddAlert.UseVisualStyleBackColor = false;
    this.AddAlert.Click += new System.EventHandler(this.buttonShow_Click);
    // 
    // buttonDelete
    // 
    this.buttonDelete.BackColor = System.Drawing.SystemColors.Control;
    this.buttonDelete.ForeColor = System.Drawing.Color.Black;
    this.buttonDelete.Location = new System.Drawing.Point(400, 42);
    this.buttonDelete.Name = "buttonDelete";
    this.buttonDelete.Size = new System.Drawing.Size(75, 23);
    this.buttonDelete.TabIndex = 5;
    this.buttonDelete.Text = "&Delete";
    this.buttonDelete.UseVisualStyleBackColor = false;
    this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
    // 
    // textBoxFollowDiscription
    // 
    this.textBoxFollowDiscription.Location = new System.Drawing.Point(62, 73);
    this.textBoxFollowDiscription.Name = "textBoxFollowDiscription";
    this.textBoxFollowDiscription.Size = new System.Drawing.Size(462, 20);
    this.textBoxFollowDiscription.TabIndex = 6;
    // 
    // Exch
    // 
    this.Exch.HeaderText = "Exch";
    this.Exch.Name = "Exch";
    this.Exch.ReadOnly = true;
    this.Exch.Width = 20;
    // 
    // Code
    // 
    this.Code.HeaderText = "ScripCode";
    this.Code.Name = "Code";
    this.Code.ReadOnly = true;
    this.Code.Width = 60;
    // 
    // Symbol
    // 
    this.Symbol.HeaderText = "Symbol";
    this.Symbol.Name = "Symbol";
    this.Symbol.ReadOnly = true;
    // 
    // Condition
    // 
    this.Condition.HeaderText = "Condition";
    this.Condition.Name = "Condition";
    this.Condition.ReadOnly = true;
    this.Condition.Width = 32;
    // 
    // Type
    // 
    this.Type.HeaderText = "Type";
    this.Type.Name = "Type";
    this.Type.ReadOnly = true;
    this.Type.Width = 30;
    // 
    // Rate
    // 
    this.Rate.HeaderText = "Rate";
    this.Rate.Name = "Rate";
    this.Rate.ReadOnly = true;
    this.Rate.Width = 50;
    // 
    // TimeReached
    // 
    this.TimeReached.HeaderText = "TimeReached";
    this.TimeReached.Name = "TimeReached";
    this.TimeReached.ReadOnly = true;
    this.TimeReached.Width = 50;
    // 
    // Description
    // 
    this.Description.HeaderText = "Description";
    this.Description.Name = "Description";
    this.Description.ReadOnly = true;
    this.Description.Width = 90;
    // 
    // label1
    // 
    this.label1.AutoSize = true;
    this.label1.BackColor = System.Drawing.SystemColors.Control;
    this.label1.Location = new System.Drawing.Point(167, 51);
    this.label1.Name = "label1";
    this.label1.Size = new System.Drawing.Size(37, 13);
    this.label1.TabIndex = 11;
    this.label1.Text = "OrderType";
    this.label1.Visible = false;
    // 
    // ComboBoxOrderType
    // 
    this.ComboBoxOrderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.ComboBoxOrderType.FormattingEnabled = true;
    this.ComboBoxOrderType.Items.AddRange(new object[] {
            "Limit",
            "Market"});
    this.ComboBoxOrderType.Location = new System.Drawing.Point(215, 48);
    this.ComboBoxOrderType.Name = "comboBoxOrderType";
    this.ComboBoxOrderType.Size = new System.Drawing.Size(100, 21);
    this.ComboBoxOrderType.TabIndex = 12;
    this.ComboBoxOrderType.Visible = false;
    // 
    // groupBoxConditionNFO
    // 
    this.groupBoxConditionNFO.BackColor = System.Drawing.SystemColors.Control;
    this.groupBoxConditionNFO.Controls.Add(this.radioButtonTargetNFO);
    this.groupBoxConditionNFO.Controls.Add(this.radioButtonPercentNFO);
    this.groupBoxConditionNFO.ForeColor = System.Drawing.Color.White;
    this.groupBoxConditionNFO.Location = new System.Drawing.Point(102, 6);
    this.groupBoxConditionNFO.Name = "groupBoxConditionNFO";
    this.groupBoxConditionNFO.Size = new System.Drawing.Size(114, 36);
    this.groupBoxConditionNFO.TabIndex = 1;
    this.groupBoxConditionNFO.TabStop = false;
    this.groupBoxConditionNFO.Text = "Condition";
    // 
    // radioButtonTargetNFO
    // 
    this.radioButtonTargetNFO.AutoSize = true;
    this.radioButtonTargetNFO.ForeColor = System.Drawing.Color.White;
    this.radioButtonTargetNFO.Location = new System.Drawing.Point(55, 14);
    this.radioButtonTargetNFO.Name = "radioButtonTargetNFO";
    this.radioButtonTargetNFO.Size = new System.Drawing.Size(41, 17);
    this.radioButtonTargetNFO.TabIndex = 1;
    this.radioButtonTargetNFO.Tag = "1";
    this.radioButtonTargetNFO.Text = "Per";
    this.radioButtonTargetNFO.UseVisualStyleBackColor = true;
    // 
    // radioButtonPercentNFO
    // 
    this.radioButtonPercentNFO.AutoSize = true;
    this.radioButtonPercentNFO.Checked = true;
    this.radioButtonPercentNFO.ForeColor = System.Drawing.Color.White;
    this.radioButtonPercentNFO.Location = new System.Drawing.Point(6, 13);
    this.radioButtonPercentNFO.Name = "radioButtonPercentNFO";
    this.radioButtonPercentNFO.Size = new System.Drawing.Size(48, 17);
    this.radioButtonPercentNFO.TabIndex = 0;
    this.radioButtonPercentNFO.TabStop = true;
    this.radioButtonPercentNFO.Tag = "0";
    this.radioButtonPercentNFO.Text = "Target";
    this.radioButtonPercentNFO.UseVisualStyleBackColor = true;
    // 
    // label5
    // 
    this.label5.AutoSize = true;
    this.label5.BackColor = System.Drawing.SystemColors.Control;
    this.label5.Location = new System.Drawing.Point(6, 76);
    this.label5.Name = "label5";
    this.label5.Size = new System.Drawing.Size(50, 13);
    this.label5.TabIndex = 7;
    this.label5.Text = "Description";
    // 
    // LabelScrip
    // 
    this.LabelScrip.AutoSize = true;
    this.LabelScrip.BackColor = System.Drawing.SystemColors.ActiveBorder;
    this.LabelScrip.Location = new System.Drawing.Point(15, 51);
    this.LabelScrip.Name = "LabelScrip";
    this.LabelScrip.Size = new System.Drawing.Size(0, 13);
    this.LabelScrip.TabIndex = 9;
    // 
    // label4
    // 
    this.label4.AutoSize = true;
    this.label4.Location = new System.Drawing.Point(30, 51);
    this.label4.Name = "label4";
    this.label4.Size = new System.Drawing.Size(0, 13);
    this.label4.TabIndex = 9;
    // 
    // panelAlertAdvance
    // 
    this.panelAlertAdvance.BackColor = System.Drawing.SystemColors.Control;
    this.panelAlertAdvance.Controls.Add(this.buttonSave);
    this.panelAlertAdvance.Controls.Add(this.checkBoxRepeat);
    this.panelAlertAdvance.Controls.Add(this.AdvEditRate);
    this.panelAlertAdvance.Controls.Add(this.ComboBoxOrderType);
    this.panelAlertAdvance.Controls.Add(this.label1);
    this.panelAlertAdvance.Controls.Add(this.label5);
    this.panelAlertAdvance.Controls.Add(this.buttonDelete);
    this.panelAlertAdvance.Controls.Add(this.AddAlert);
    this.panelAlertAdvance.Dock = System.Windows.Forms.DockStyle.Top;
    this.panelAlertAdvance.Location = new System.Drawing.Point(0, 0);
    this.panelAlertAdvance.Name = "panelAlertAdvance";
    this.panelAlertAdvance.Size = new System.Drawing.Size(536, 100);
    this.panelAlertAdvance.TabIndex = 13;
    // 
    // buttonSave
    // 
    this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
    this.buttonSave.ForeColor = System.Drawing.Color.Black;
    this.buttonSave.Location = new System.Drawing.Point(481, 42);
    this.buttonSave.Name = "buttonSave";
    this.buttonSave.Size = new System.Drawing.Size(75, 23);
    this.buttonSave.TabIndex = 13;
    this.buttonSave.Text = "&Save";
    this.buttonSave.UseVisualStyleBackColor = false;
    this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
    // 
    // checkBoxRepeat
    // 
    this.checkBoxRepeat.AutoSize = true;
    this.checkBoxRepeat.BackColor = System.Drawing.SystemColors.Control;
    this.checkBoxRepeat.ForeColor = System.Drawing.Color.Black;
    this.checkBoxRepeat.Location = new System.Drawing.Point(409, 18);
    this.checkBoxRepeat.Name = "checkBoxRepeat";
    this.checkBoxRepeat.Size = new System.Drawing.Size(118, 17);
    this.checkBoxRepeat.TabIndex = 0;
    this.checkBoxRepeat.Text = "Repeat Alert Monitor";
    this.checkBoxRepeat.UseVisualStyleBackColor = false;
    // 
    // panelAlertAdvanceExpander
    // 
    this.panelAlertAdvanceExpander.Dock = System.Windows.Forms.DockStyle.Top;
    this.panelAlertAdvanceExpander.Image = global::HelperUtility.Properties.Resources.Exp_Up;
    this.panelAlertAdvanceExpander.Location = new System.Drawing.Point(0, 100);
    this.panelAlertAdvanceExpander.Margin = new System.Windows.Forms.Padding(0);
    this.panelAlertAdvanceExpander.Name = "panelAlertAdvanceExpander";
    this.panelAlertAdvanceExpander.Size = new System.Drawing.Size(536, 18);
    this.panelAlertAdvanceExpander.TabIndex = 14;
    this.panelAlertAdvanceExpander.UseVisualStyleBackColor = true;
    this.panelAlertAdvanceExpander.Click += new System.EventHandler(this.panelAlertAdvanceExpander_Click);
    // 
    // dataGridViewAlerts
    // 
    this.dataGridViewAlerts.AllowUserToAddRows = false;
    this.dataGridViewAlerts.AllowUserToResizeRows = false;
    this.dataGridViewAlerts.BackgroundColor = System.Drawing.Color.Black;
    this.dataGridViewAlerts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.dataGridViewAlerts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Exchange,
            this.ID,
            this.Description1,
            this.Target,
            this.Per,
            this.Above,
            this.Below,
            this.Condition1,
            this.Type1});
    this.dataGridViewAlerts.Dock = System.Windows.Forms.DockStyle.Fill;
    this.dataGridViewAlerts.GridColor = System.Drawing.Color.Black;
    this.dataGridViewAlerts.Location = new System.Drawing.Point(0, 118);
    this.dataGridViewAlerts.Name = "dataGridViewAlerts";
    this.dataGridViewAlerts.RowHeadersVisible = false;
    this.dataGridViewAlerts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
    this.dataGridViewAlerts.Size = new System.Drawing.Size(536, 117);
    this.dataGridViewAlerts.TabIndex = 17;
    this.dataGridViewAlerts.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAlerts_CellClick);
    // 
    // Exchange
    // 
    this.Exchange.HeaderText = "Exch";
    this.Exchange.Name = "Exch";
    this.Exchange.Width = 20;
    // 
    // ID
    // 
    this.ID.HeaderText = "ScripCode";
    this.ID.Name = "ScripCode";
    this.ID.Width = 60;
    // 
    // Description1
    // 
    this.Description1.HeaderText = "Symbol";
    this.Description1.Name = "Description1";
    // 
    // Target
    // 
    this.Target.HeaderText = "Condition";
    this.Target.Name = "Condition";
    this.Target.Width = 32;
    // 
    // Per
    // 
    this.Per.HeaderText = "Type";
    this.Per.Name = "Per";
    this.Per.Width = 30;
    // 
    // Above
    // 
    this.Above.HeaderText = "Rate";
    this.Above.Name = "Rate";
    this.Above.Width = 50;
    // 
    // Below
    // 
    this.Below.HeaderText = "TimeReached";
    this.Below.Name = "TimeReached";
    this.Below.Width = 50;
    // 
    // Condition1
    // 
    this.Condition1.HeaderText = "Description";
    this.Condition1.Name = "Description";
    this.Condition1.Width = 90;
    // 
    // Type1
    // 
    this.Type1.HeaderText = "OrderType";
    this.Type1.Name = "OrderType";
    this.Type1.Visible = false;
    // 
    // frmPriceAlerts
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.BackColor = System.Drawing.SystemColors.Control;
    this.ClientSize = new System.Drawing.Size(536, 235);
    this.Controls.Add(this.dataGridViewAlerts);
    this.Controls.Add(this.panelAlertAdvanceExpander);
    this.Controls.Add(this.label4);
    this.Controls.Add(this.LabelScrip);
    this.Controls.Add(this.textBoxFollowDiscription);
    this.Controls.Add(this.groupBoxType);
    this.Controls.Add(this.groupBoxConditionNFO);
    this.Controls.Add(this.groupBoxCondition);
    this.Controls.Add(this.buttonShow);
    this.Controls.Add(this.panelAlertAdvance);
    this.DoubleBuffered = true;
    this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.ForeColor = System.Drawing.Color.White;
    this.KeyPreview = true;
    this.Name = "frmPriceAlerts";
    this.ShowIcon = false;
    this.ShowInTaskbar = false;
    this.Text = "Price Alerts";
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAlerts_FormClosing);
    this.Load += new System.EventHandler(this.dataGridViewAlerts_Sorted);
    this.Shown += new System.EventHandler(this.FrmAlerts_Shown);
    this.groupBoxCondition.ResumeLayout(false);
    this.groupBoxCondition.PerformLayout();
    this.groupBoxType.ResumeLayout(false);
    this.groupBoxType.PerformLayout();
    this.groupBoxConditionNFO.ResumeLayout(false);
    this.groupBoxConditionNFO.PerformLayout();
    this.panelAlertAdvance.ResumeLayout(false);
    this.panelAlertAdvance.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlerts)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();

}

private System.ComponentModel.IContainer components;
private System.Windows.Forms.Button buttonShow;
private System.Windows.Forms.GroupBox groupBoxCondition;
private System.Windows.Forms.RadioButton radioButtonTarget;
private System.Windows.Forms.RadioButton radioButtonPercent;
private System.Windows.Forms.GroupBox groupBoxType;
private System.Windows.Forms.RadioButton radioButtonAbove;
private System.Windows.Forms.RadioButton radioButtonBelow;
private System.Windows.Forms.Button AddAlert;
private System.Windows.Forms.Button buttonDelete;
private System.Windows.Forms.TextBox textBoxFollowDiscription;
private System.Windows.Forms.DataGridViewTextBoxColumn Exch;
private System.Windows.Forms.DataGridViewTextBoxColumn Code;
private System.Windows.Forms.DataGridViewTextBoxColumn Symbol;
private System.Windows.Forms.DataGridViewTextBoxColumn Condition;
private System.Windows.Forms.DataGridViewTextBoxColumn Type;
private System.Windows.Forms.DataGridViewTextBoxColumn Rate;
private System.Windows.Forms.DataGridViewTextBoxColumn TimeReached;
private System.Windows.Forms.DataGridViewTextBoxColumn Description;
public System.Windows.Forms.TextBox AdvEditRate;
private System.Windows.Forms.Label label1;
public System.Windows.Forms.ComboBox ComboBoxOrderType;
private System.Windows.Forms.GroupBox groupBoxConditionNFO;
private System.Windows.Forms.RadioButton radioButtonTargetNFO;
private System.Windows.Forms.RadioButton radioButtonPercentNFO;
private System.Windows.Forms.Label label5;
public System.Windows.Forms.Label LabelScrip;
public System.Windows.Forms.Label label4;
private System.Windows.Forms.Panel panelAlertAdvance;
private System.Windows.Forms.Button panelAlertAdvanceExpander;
private System.Windows.Forms.CheckBox checkBoxRepeat;
/// <summary>
/// The grid is the only store of alerts while the program runs; the CSV file is updated only
/// through SaveFile.
/// </summary>
private System.Windows.Forms.DataGridView dataGridViewAlerts;
private System.Windows.Forms.Button buttonSave;
private System.Windows.Forms.DataGridViewTextBoxColumn Exchange;
private System.Windows.Forms.DataGridViewTextBoxColumn ID;
private System.Windows.Forms.DataGridViewTextBoxColumn Description1;
private System.Windows.Forms.DataGridViewTextBoxColumn Target;
private System.Windows.Forms.DataGridViewTextBoxColumn Per;
private System.Windows.Forms.DataGridViewTextBoxColumn Above;
private System.Windows.Forms.DataGridViewTextBoxColumn Below;
private System.Windows.Forms.DataGridViewTextBoxColumn Condition1;
private System.Windows.Forms.DataGridViewTextBoxColumn Type1;

#pragma warning restore 0169
#pragma warning restore 0649

}
}
