/*
 * Shows a borderless dialog with three rows of five circles that collect ratings from 1 to 5, and
 * exposes them through three public integer fields once it closes. The constructors build the
 * controls, apply the theme, collect each row's circles in left-to-right order, and optionally
 * fill in the header message. Clicking a circle goes through a per-row handler into UpdateRating,
 * which recolours the row so that a filled run of circles marks the rating. The submit button
 * reads each row's highest filled circle into its field and closes the form, so callers read the
 * fields after the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;

namespace HelperUtility
{
	public class frmFeedback : Form
	{
		private List<OvalShape> trainingRatingShapes;

		private List<OvalShape> trainerRatingShapes;

		private List<OvalShape> feedbackRatingShapes;

		private List<string> feedbackItems;

		/// <summary>
		/// Fill colour that marks a chosen circle. The designer gives every circle this colour at
		/// start, and submit compares against it with ==, so it must stay equal to the designer's
		/// value.
		/// </summary>
		private Color selectedColor;

		private Color highlightColor;

		/// <summary>
		/// The three result fields default to 5, which matches the all-filled start state. Only the
		/// submit button overwrites them.
		/// </summary>
		public int TrainingRate;

		public int TrainerRate;

		public int FeedbackRate;

		private IContainer components;

		private Panel pnlHeader;

		private Label lblTitle;

		private Label lblMessage;

		private Panel pnlContent;

		private Panel pnlFeedbackRating;

		private Label lblFeedbackScale;

		private Label lblFeedbackLine;

		private Label lblFeedbackQuestion;

		private ShapeContainer shapeContainerFeedback;

		private OvalShape ovalFeedback1;

		private OvalShape ovalFeedback3;

		private OvalShape ovalFeedback2;

		private OvalShape ovalFeedback4;

		private OvalShape ovalFeedback5;

		private Panel pnlTrainerRating;

		private Label lblTrainerScale;

		private Label lblTrainerLine;

		private Label lblTrainerQuestion;

		private ShapeContainer shapeContainerTrainer;

		private OvalShape ovalTrainer1;

		private OvalShape ovalTrainer3;

		private OvalShape ovalTrainer2;

		private OvalShape ovalTrainer4;

		private OvalShape ovalTrainer5;

		private Panel pnlTrainingRating;

		private Label lblTrainingScale;

		private Label lblTrainingLine;

		private Label lblTrainingQuestion;

		private ShapeContainer shapeContainerTraining;

		private OvalShape ovalTraining5;

		private OvalShape ovalTraining4;

		private OvalShape ovalTraining2;

		private OvalShape ovalTraining3;

		private OvalShape ovalTraining1;

		private PictureBox picLogo;

		private Label lblFeedbackHigh;

		private Label lblFeedbackLow;

		private Label lblTrainerHigh;

		private Label lblTrainerLow;

		private Label lblTrainingHigh;

		private Label lblTrainingLow;

		private Button btnSubmit;

		public frmFeedback()
		{
			trainingRatingShapes = new List<OvalShape>();
			trainerRatingShapes = new List<OvalShape>();
			feedbackRatingShapes = new List<OvalShape>();
			feedbackItems = new List<string>();
			selectedColor = Color.FromArgb(255, 153, 3);
			highlightColor = Color.Blue;
			TrainingRate = 5;
			TrainerRate = 5;
			FeedbackRate = 5;
			// InitializeComponent must run first, because ApplyTheme and BuildRatingLists use the
			// controls it creates.
			InitializeComponent();
			ApplyTheme();
			BuildRatingLists();
			btnSubmit.Focus();
		}

		public frmFeedback(string clientCode, string dateOfTraining, string timeofTraining, string trainerName)
		{
			trainingRatingShapes = new List<OvalShape>();
			trainerRatingShapes = new List<OvalShape>();
			feedbackRatingShapes = new List<OvalShape>();
			feedbackItems = new List<string>();
			selectedColor = Color.FromArgb(255, 153, 3);
			highlightColor = Color.Blue;
			TrainingRate = 5;
			TrainerRate = 5;
			FeedbackRate = 5;
			InitializeComponent();
			ApplyTheme();
			BuildRatingLists();
			// Runs after InitializeComponent because it formats the message text loaded there.
			SetHeaderText(clientCode, dateOfTraining, timeofTraining, trainerName);
			btnSubmit.Focus();
		}

		private void ApplyTheme()
		{
			BackColor = Constants.MODULE_BACK_COLOR;
			lblMessage.ForeColor = Constants.MODULE_FORE_COLOR;
			lblTrainingQuestion.ForeColor = Constants.MODULE_FORE_COLOR;
			lblTrainingScale.ForeColor = Constants.MODULE_FORE_COLOR;
			lblTrainerQuestion.ForeColor = Constants.MODULE_FORE_COLOR;
			lblTrainerScale.ForeColor = Constants.MODULE_FORE_COLOR;
			lblFeedbackQuestion.ForeColor = Constants.MODULE_FORE_COLOR;
			lblFeedbackScale.ForeColor = Constants.MODULE_FORE_COLOR;
			lblTrainingScale.BackColor = Constants.MODULE_BACK_COLOR;
			lblTrainerScale.BackColor = Constants.MODULE_BACK_COLOR;
			lblFeedbackScale.BackColor = Constants.MODULE_BACK_COLOR;
		}

		/// <summary>
		/// Each list holds its circles in ascending rating order, so list index i means rating i+1.
		/// The designer's shape order differs and plays no part in this.
		/// </summary>
		private void BuildRatingLists()
		{
			trainingRatingShapes.Add(ovalTraining1);
			trainingRatingShapes.Add(ovalTraining2);
			trainingRatingShapes.Add(ovalTraining3);
			trainingRatingShapes.Add(ovalTraining4);
			trainingRatingShapes.Add(ovalTraining5);
			trainerRatingShapes.Add(ovalTrainer1);
			trainerRatingShapes.Add(ovalTrainer2);
			trainerRatingShapes.Add(ovalTrainer3);
			trainerRatingShapes.Add(ovalTrainer4);
			trainerRatingShapes.Add(ovalTrainer5);
			feedbackRatingShapes.Add(ovalFeedback1);
			feedbackRatingShapes.Add(ovalFeedback2);
			feedbackRatingShapes.Add(ovalFeedback3);
			feedbackRatingShapes.Add(ovalFeedback4);
			feedbackRatingShapes.Add(ovalFeedback5);
		}

		/// <summary>
		/// Treats the message text loaded from resources as a format string, filling {0} with the
		/// trimmed client code and {1} with the trimmed trainer name. If either is null or empty,
		/// the text is left as loaded.
		/// </summary>
		private void SetHeaderText(string clientCode, string dateOfTraining, string timeOfTraining, string trainerName)
		{
			if (!string.IsNullOrEmpty(clientCode) && !string.IsNullOrEmpty(trainerName))
			{
				lblMessage.Text = string.Format(lblMessage.Text, clientCode.Trim(), trainerName.Trim());
			}
		}

		private void TrainingRating_Click(object sender, EventArgs e)
		{
			OvalShape shape = (OvalShape)sender;
			UpdateRating(shape, trainingRatingShapes);
		}

		private void TrainerRating_Click(object sender, EventArgs e)
		{
			OvalShape shape = (OvalShape)sender;
			UpdateRating(shape, trainerRatingShapes);
		}

		private void FeedbackRating_Click(object sender, EventArgs e)
		{
			OvalShape shape = (OvalShape)sender;
			UpdateRating(shape, feedbackRatingShapes);
		}

		/// <summary>
		/// Keeps each row as a filled run that starts at the first circle. If the clicked circle is
		/// white, circles are filled from the first up to and including the one whose Tag matches.
		/// If the clicked circle is filled, every circle above it is whitened. Example: with all
		/// five filled, clicking the third whitens indices 4 and 3, then stops at index 2, leaving
		/// a rating of 3.
		/// </summary>
		private void UpdateRating(OvalShape clicked, List<OvalShape> shapes)
		{
			try
			{
				if (clicked.BackColor == Color.White)
				{
					foreach (OvalShape item in shapes)
					{
						item.BackColor = selectedColor;
						if (item.Tag.Equals(clicked.Tag))
						{
							break;
						}
					}
					return;
				}
				// The loop stops at i > 0, so the first circle is never whitened and every row
				// keeps a rating of at least 1.
				for (int i = shapes.Count - 1; i > 0; i--)
				{
					if (trainingRatingShapes[i].Tag.Equals(clicked.Tag))
					{
						break;
					}
					shapes[i].BackColor = Color.White;
				}
			}
			catch (Exception ex)
			{
				// Failures are logged rather than thrown, leaving the row as far as the
				// recolouring got.
				IntellectExtensions.Log(ex);
			}
		}

		private void btnSubmit_Click(object sender, EventArgs e)
		{
			// Scans from the top, so the first filled circle found is the highest one. Example:
			// with circles 1 to 3 filled, the scan stops at index 2, giving a rating of 3. If no
			// circle is filled, the default stays.
			for (int i = trainingRatingShapes.Count - 1; i >= 0; i--)
			{
				if (trainingRatingShapes[i].BackColor == selectedColor)
				{
					TrainingRate = i + 1;
					break;
				}
			}
			for (int i = trainerRatingShapes.Count - 1; i >= 0; i--)
			{
				if (trainerRatingShapes[i].BackColor == selectedColor)
				{
					TrainerRate = i + 1;
					break;
				}
			}
			for (int i = feedbackRatingShapes.Count - 1; i >= 0; i--)
			{
				if (feedbackRatingShapes[i].BackColor == selectedColor)
				{
					FeedbackRate = i + 1;
					break;
				}
			}
			Close();
		}

		private void frmFeedback_Paint(object sender, PaintEventArgs e)
		{
			// The form has no border, so a 5-pixel black frame is drawn around the display area on
			// every paint.
			e.Graphics.DrawRectangle(new Pen(Color.Black, 5f), DisplayRectangle);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: each rating panel docks to the top below the message, and every circle
		/// starts with BackColor equal to selectedColor, so all ratings first show as 5. Circles at
		/// the same position in different rows get their Tag from the same resource entry, and
		/// UpdateRating matches on that Tag.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFeedback));
			pnlHeader = new Panel();
			picLogo = new PictureBox();
			lblTitle = new Label();
			lblMessage = new Label();
			pnlContent = new Panel();
			btnSubmit = new Button();
			pnlFeedbackRating = new Panel();
			lblFeedbackHigh = new Label();
			lblFeedbackLow = new Label();
			lblFeedbackScale = new Label();
			lblFeedbackLine = new Label();
			lblFeedbackQuestion = new Label();
			shapeContainerFeedback = new ShapeContainer();
			ovalFeedback1 = new OvalShape();
			ovalFeedback3 = new OvalShape();
			ovalFeedback2 = new OvalShape();
			ovalFeedback4 = new OvalShape();
			ovalFeedback5 = new OvalShape();
			pnlTrainerRating = new Panel();
			lblTrainerHigh = new Label();
			lblTrainerLow = new Label();
			lblTrainerScale = new Label();
			lblTrainerLine = new Label();
			lblTrainerQuestion = new Label();
			shapeContainerTrainer = new ShapeContainer();
			ovalTrainer1 = new OvalShape();
			ovalTrainer3 = new OvalShape();
			ovalTrainer2 = new OvalShape();
			ovalTrainer4 = new OvalShape();
			ovalTrainer5 = new OvalShape();
			pnlTrainingRating = new Panel();
			lblTrainingHigh = new Label();
			lblTrainingLow = new Label();
			lblTrainingScale = new Label();
			lblTrainingLine = new Label();
			lblTrainingQuestion = new Label();
			shapeContainerTraining = new ShapeContainer();
			ovalTraining5 = new OvalShape();
			ovalTraining4 = new OvalShape();
			ovalTraining2 = new OvalShape();
			ovalTraining3 = new OvalShape();
			ovalTraining1 = new OvalShape();
			pnlHeader.SuspendLayout();
			((ISupportInitialize)picLogo).BeginInit();
			pnlContent.SuspendLayout();
			pnlFeedbackRating.SuspendLayout();
			pnlTrainerRating.SuspendLayout();
			pnlTrainingRating.SuspendLayout();
			SuspendLayout();
			pnlHeader.BackColor = Color.FromArgb(255, 153, 3);
			pnlHeader.Controls.Add(picLogo);
			pnlHeader.Controls.Add(lblTitle);
			pnlHeader.Dock = DockStyle.Top;
			pnlHeader.Location = new Point(0, 0);
			pnlHeader.Name = StringResources.Strings.Get(90922);
			pnlHeader.Size = new Size(625, 50);
			pnlHeader.TabIndex = 0;
			picLogo.Image = HelperUtility.Properties.Resources.Feedbacklogo;
			picLogo.ImageLocation = "";
			picLogo.Location = new Point(4, 5);
			picLogo.Name = StringResources.Strings.Get(90944);
			picLogo.Size = new Size(162, 40);
			picLogo.SizeMode = PictureBoxSizeMode.StretchImage;
			picLogo.TabIndex = 1;
			picLogo.TabStop = false;
			lblTitle.AutoSize = true;
			lblTitle.Font = new Font(StringResources.Strings.Get(28156), 15f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblTitle.Location = new Point(178, 12);
			lblTitle.Name = StringResources.Strings.Get(90972);
			lblTitle.Size = new Size(247, 25);
			lblTitle.TabIndex = 0;
			lblTitle.Text = StringResources.Strings.Get(90994);
			lblMessage.Dock = DockStyle.Top;
			lblMessage.Font = new Font(StringResources.Strings.Get(28156), 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblMessage.ForeColor = SystemColors.ButtonHighlight;
			lblMessage.Location = new Point(0, 0);
			lblMessage.Name = StringResources.Strings.Get(91042);
			lblMessage.Size = new Size(523, 139);
			lblMessage.TabIndex = 1;
			lblMessage.Text = resources.GetString(StringResources.Strings.Get(91058));
			pnlContent.Controls.Add(btnSubmit);
			pnlContent.Controls.Add(pnlFeedbackRating);
			pnlContent.Controls.Add(pnlTrainerRating);
			pnlContent.Controls.Add(pnlTrainingRating);
			pnlContent.Controls.Add(lblMessage);
			pnlContent.Location = new Point(46, 95);
			pnlContent.Name = StringResources.Strings.Get(91084);
			pnlContent.Size = new Size(523, 471);
			pnlContent.TabIndex = 2;
			btnSubmit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnSubmit.FlatAppearance.MouseDownBackColor = SystemColors.HotTrack;
			btnSubmit.FlatAppearance.MouseOverBackColor = SystemColors.Highlight;
			btnSubmit.ForeColor = Color.White;
			btnSubmit.Location = new Point(225, 439);
			btnSubmit.Margin = new Padding(3, 4, 3, 3);
			btnSubmit.Name = StringResources.Strings.Get(91102);
			btnSubmit.Size = new Size(71, 28);
			btnSubmit.TabIndex = 3;
			btnSubmit.Text = StringResources.Strings.Get(91124);
			btnSubmit.UseVisualStyleBackColor = true;
			btnSubmit.Click += btnSubmit_Click;
			pnlFeedbackRating.Controls.Add(lblFeedbackHigh);
			pnlFeedbackRating.Controls.Add(lblFeedbackLow);
			pnlFeedbackRating.Controls.Add(lblFeedbackScale);
			pnlFeedbackRating.Controls.Add(lblFeedbackLine);
			pnlFeedbackRating.Controls.Add(lblFeedbackQuestion);
			pnlFeedbackRating.Controls.Add(shapeContainerFeedback);
			pnlFeedbackRating.Dock = DockStyle.Top;
			pnlFeedbackRating.Location = new Point(0, 339);
			pnlFeedbackRating.Name = StringResources.Strings.Get(91140);
			pnlFeedbackRating.Size = new Size(523, 100);
			pnlFeedbackRating.TabIndex = 4;
			lblFeedbackHigh.Font = new Font(StringResources.Strings.Get(28156), 10f, FontStyle.Bold);
			lblFeedbackHigh.ForeColor = Color.Green;
			lblFeedbackHigh.Location = new Point(374, 61);
			lblFeedbackHigh.Name = StringResources.Strings.Get(91164);
			lblFeedbackHigh.Size = new Size(136, 17);
			lblFeedbackHigh.TabIndex = 7;
			lblFeedbackHigh.Text = StringResources.Strings.Get(91196);
			lblFeedbackHigh.TextAlign = ContentAlignment.MiddleLeft;
			lblFeedbackLow.Font = new Font(StringResources.Strings.Get(28156), 10f, FontStyle.Bold);
			lblFeedbackLow.ForeColor = Color.Red;
			lblFeedbackLow.Location = new Point(2, 61);
			lblFeedbackLow.Name = StringResources.Strings.Get(91230);
			lblFeedbackLow.Size = new Size(144, 17);
			lblFeedbackLow.TabIndex = 6;
			lblFeedbackLow.Text = StringResources.Strings.Get(91262);
			lblFeedbackLow.TextAlign = ContentAlignment.MiddleRight;
			lblFeedbackScale.AutoSize = true;
			lblFeedbackScale.BackColor = Color.Black;
			lblFeedbackScale.Font = new Font(StringResources.Strings.Get(28156), 10f, FontStyle.Bold);
			lblFeedbackScale.ForeColor = Color.White;
			lblFeedbackScale.Location = new Point(175, 32);
			lblFeedbackScale.Name = StringResources.Strings.Get(91286);
			lblFeedbackScale.Size = new Size(173, 17);
			lblFeedbackScale.TabIndex = 5;
			lblFeedbackScale.Text = StringResources.Strings.Get(91322);
			lblFeedbackLine.BackColor = Color.White;
			lblFeedbackLine.BorderStyle = BorderStyle.Fixed3D;
			lblFeedbackLine.Location = new Point(0, 53);
			lblFeedbackLine.Name = StringResources.Strings.Get(34990);
			lblFeedbackLine.Size = new Size(523, 2);
			lblFeedbackLine.TabIndex = 4;
			lblFeedbackLine.Text = StringResources.Strings.Get(27790);
			lblFeedbackQuestion.AutoSize = true;
			lblFeedbackQuestion.Dock = DockStyle.Top;
			lblFeedbackQuestion.Font = new Font(StringResources.Strings.Get(28156), 10f, FontStyle.Bold);
			lblFeedbackQuestion.ForeColor = Color.Transparent;
			lblFeedbackQuestion.Location = new Point(0, 0);
			lblFeedbackQuestion.Name = StringResources.Strings.Get(91384);
			lblFeedbackQuestion.Size = new Size(406, 17);
			lblFeedbackQuestion.TabIndex = 1;
			lblFeedbackQuestion.Text = StringResources.Strings.Get(91408);
			shapeContainerFeedback.Location = new Point(0, 0);
			shapeContainerFeedback.Margin = new Padding(0);
			shapeContainerFeedback.Name = StringResources.Strings.Get(91522);
			shapeContainerFeedback.Shapes.AddRange(new Shape[] { ovalFeedback1, ovalFeedback3, ovalFeedback2, ovalFeedback4, ovalFeedback5 });
			shapeContainerFeedback.Size = new Size(523, 100);
			shapeContainerFeedback.TabIndex = 2;
			shapeContainerFeedback.TabStop = false;
			ovalFeedback1.BackColor = Color.FromArgb(255, 153, 3);
			ovalFeedback1.BackStyle = BackStyle.Opaque;
			ovalFeedback1.BorderColor = Color.FromArgb(255, 153, 3);
			ovalFeedback1.FillColor = Color.White;
			ovalFeedback1.FillGradientColor = Color.Maroon;
			ovalFeedback1.Location = new Point(179, 64);
			ovalFeedback1.Name = StringResources.Strings.Get(91556);
			ovalFeedback1.Size = new Size(10, 10);
			ovalFeedback1.Tag = StringResources.Strings.Get(12690);
			ovalFeedback1.Click += FeedbackRating_Click;
			ovalFeedback3.BackColor = Color.FromArgb(255, 153, 3);
			ovalFeedback3.BackStyle = BackStyle.Opaque;
			ovalFeedback3.BorderColor = Color.FromArgb(255, 153, 3);
			ovalFeedback3.FillColor = Color.White;
			ovalFeedback3.FillGradientColor = Color.Maroon;
			ovalFeedback3.Location = new Point(256, 64);
			ovalFeedback3.Name = StringResources.Strings.Get(91588);
			ovalFeedback3.Size = new Size(10, 10);
			ovalFeedback3.Tag = StringResources.Strings.Get(10372);
			ovalFeedback3.Click += FeedbackRating_Click;
			ovalFeedback2.BackColor = Color.FromArgb(255, 153, 3);
			ovalFeedback2.BackStyle = BackStyle.Opaque;
			ovalFeedback2.BorderColor = Color.FromArgb(255, 153, 3);
			ovalFeedback2.FillColor = Color.White;
			ovalFeedback2.FillGradientColor = Color.Maroon;
			ovalFeedback2.Location = new Point(217, 64);
			ovalFeedback2.Name = StringResources.Strings.Get(91620);
			ovalFeedback2.Size = new Size(10, 10);
			ovalFeedback2.Tag = StringResources.Strings.Get(10366);
			ovalFeedback2.Click += FeedbackRating_Click;
			ovalFeedback4.BackColor = Color.FromArgb(255, 153, 3);
			ovalFeedback4.BackStyle = BackStyle.Opaque;
			ovalFeedback4.BorderColor = Color.FromArgb(255, 153, 3);
			ovalFeedback4.FillColor = Color.White;
			ovalFeedback4.FillGradientColor = Color.Maroon;
			ovalFeedback4.Location = new Point(294, 64);
			ovalFeedback4.Name = StringResources.Strings.Get(91652);
			ovalFeedback4.Size = new Size(10, 10);
			ovalFeedback4.Tag = StringResources.Strings.Get(35934);
			ovalFeedback4.Click += FeedbackRating_Click;
			ovalFeedback5.BackColor = Color.FromArgb(255, 153, 3);
			ovalFeedback5.BackStyle = BackStyle.Opaque;
			ovalFeedback5.BorderColor = Color.FromArgb(255, 153, 3);
			ovalFeedback5.FillColor = Color.White;
			ovalFeedback5.FillGradientColor = Color.Maroon;
			ovalFeedback5.Location = new Point(333, 64);
			ovalFeedback5.Name = StringResources.Strings.Get(91684);
			ovalFeedback5.Size = new Size(10, 10);
			ovalFeedback5.Tag = StringResources.Strings.Get(23424);
			ovalFeedback5.Click += FeedbackRating_Click;
			pnlTrainerRating.Controls.Add(lblTrainerHigh);
			pnlTrainerRating.Controls.Add(lblTrainerLow);
			pnlTrainerRating.Controls.Add(lblTrainerScale);
			pnlTrainerRating.Controls.Add(lblTrainerLine);
			pnlTrainerRating.Controls.Add(lblTrainerQuestion);
			pnlTrainerRating.Controls.Add(shapeContainerTrainer);
			pnlTrainerRating.Dock = DockStyle.Top;
			pnlTrainerRating.Location = new Point(0, 239);
			pnlTrainerRating.Name = StringResources.Strings.Get(91716);
			pnlTrainerRating.Size = new Size(523, 100);
			pnlTrainerRating.TabIndex = 3;
			lblTrainerHigh.Font = new Font(StringResources.Strings.Get(28156), 10f, FontStyle.Bold);
			lblTrainerHigh.ForeColor = Color.Green;
			lblTrainerHigh.Location = new Point(375, 62);
			lblTrainerHigh.Name = StringResources.Strings.Get(91740);
			lblTrainerHigh.Size = new Size(136, 17);
			lblTrainerHigh.TabIndex = 7;
			lblTrainerHigh.Text = StringResources.Strings.Get(91196);
			lblTrainerHigh.TextAlign = ContentAlignment.MiddleLeft;
			lblTrainerLow.Font = new Font(StringResources.Strings.Get(28156), 10f, FontStyle.Bold);
			lblTrainerLow.ForeColor = Color.Red;
			lblTrainerLow.Location = new Point(3, 62);
			lblTrainerLow.Name = StringResources.Strings.Get(91772);
			lblTrainerLow.Size = new Size(144, 17);
			lblTrainerLow.TabIndex = 6;
			lblTrainerLow.Text = StringResources.Strings.Get(91262);
			lblTrainerLow.TextAlign = ContentAlignment.MiddleRight;
			lblTrainerScale.AutoSize = true;
			lblTrainerScale.BackColor = Color.Black;
			lblTrainerScale.Font = new Font(StringResources.Strings.Get(28156), 10f, FontStyle.Bold);
			lblTrainerScale.ForeColor = Color.White;
			lblTrainerScale.Location = new Point(175, 31);
			lblTrainerScale.Name = StringResources.Strings.Get(91804);
			lblTrainerScale.Size = new Size(173, 17);
			lblTrainerScale.TabIndex = 5;
			lblTrainerScale.Text = StringResources.Strings.Get(91322);
			lblTrainerLine.BackColor = Color.White;
			lblTrainerLine.BorderStyle = BorderStyle.Fixed3D;
			lblTrainerLine.Location = new Point(0, 52);
			lblTrainerLine.Name = StringResources.Strings.Get(27756);
			lblTrainerLine.Size = new Size(523, 2);
			lblTrainerLine.TabIndex = 4;
			lblTrainerLine.Text = StringResources.Strings.Get(27790);
			lblTrainerQuestion.AutoSize = true;
			lblTrainerQuestion.Dock = DockStyle.Top;
			lblTrainerQuestion.Font = new Font(StringResources.Strings.Get(28156), 10f, FontStyle.Bold);
			lblTrainerQuestion.ForeColor = Color.Transparent;
			lblTrainerQuestion.Location = new Point(0, 0);
			lblTrainerQuestion.Name = StringResources.Strings.Get(91840);
			lblTrainerQuestion.Size = new Size(287, 17);
			lblTrainerQuestion.TabIndex = 1;
			lblTrainerQuestion.Text = StringResources.Strings.Get(91864);
			shapeContainerTrainer.Location = new Point(0, 0);
			shapeContainerTrainer.Margin = new Padding(0);
			shapeContainerTrainer.Name = StringResources.Strings.Get(91946);
			shapeContainerTrainer.Shapes.AddRange(new Shape[] { ovalTrainer1, ovalTrainer3, ovalTrainer2, ovalTrainer4, ovalTrainer5 });
			shapeContainerTrainer.Size = new Size(523, 100);
			shapeContainerTrainer.TabIndex = 2;
			shapeContainerTrainer.TabStop = false;
			ovalTrainer1.BackColor = Color.FromArgb(255, 153, 3);
			ovalTrainer1.BackStyle = BackStyle.Opaque;
			ovalTrainer1.BorderColor = Color.FromArgb(255, 153, 3);
			ovalTrainer1.FillColor = Color.White;
			ovalTrainer1.FillGradientColor = Color.Maroon;
			ovalTrainer1.Location = new Point(179, 65);
			ovalTrainer1.Name = StringResources.Strings.Get(91980);
			ovalTrainer1.Size = new Size(10, 10);
			ovalTrainer1.Tag = StringResources.Strings.Get(12690);
			ovalTrainer1.Click += TrainerRating_Click;
			ovalTrainer3.BackColor = Color.FromArgb(255, 153, 3);
			ovalTrainer3.BackStyle = BackStyle.Opaque;
			ovalTrainer3.BorderColor = Color.FromArgb(255, 153, 3);
			ovalTrainer3.FillColor = Color.White;
			ovalTrainer3.FillGradientColor = Color.Maroon;
			ovalTrainer3.Location = new Point(256, 65);
			ovalTrainer3.Name = StringResources.Strings.Get(92012);
			ovalTrainer3.Size = new Size(10, 10);
			ovalTrainer3.Tag = StringResources.Strings.Get(10372);
			ovalTrainer3.Click += TrainerRating_Click;
			ovalTrainer2.BackColor = Color.FromArgb(255, 153, 3);
			ovalTrainer2.BackStyle = BackStyle.Opaque;
			ovalTrainer2.BorderColor = Color.FromArgb(255, 153, 3);
			ovalTrainer2.FillColor = Color.White;
			ovalTrainer2.FillGradientColor = Color.Maroon;
			ovalTrainer2.Location = new Point(217, 65);
			ovalTrainer2.Name = StringResources.Strings.Get(92044);
			ovalTrainer2.Size = new Size(10, 10);
			ovalTrainer2.Tag = StringResources.Strings.Get(10366);
			ovalTrainer2.Click += TrainerRating_Click;
			ovalTrainer4.BackColor = Color.FromArgb(255, 153, 3);
			ovalTrainer4.BackStyle = BackStyle.Opaque;
			ovalTrainer4.BorderColor = Color.FromArgb(255, 153, 3);
			ovalTrainer4.FillColor = Color.White;
			ovalTrainer4.FillGradientColor = Color.Maroon;
			ovalTrainer4.Location = new Point(294, 65);
			ovalTrainer4.Name = StringResources.Strings.Get(92076);
			ovalTrainer4.Size = new Size(10, 10);
			ovalTrainer4.Tag = StringResources.Strings.Get(35934);
			ovalTrainer4.Click += TrainerRating_Click;
			ovalTrainer5.BackColor = Color.FromArgb(255, 153, 3);
			ovalTrainer5.BackStyle = BackStyle.Opaque;
			ovalTrainer5.BorderColor = Color.FromArgb(255, 153, 3);
			ovalTrainer5.FillColor = Color.White;
			ovalTrainer5.FillGradientColor = Color.Maroon;
			ovalTrainer5.Location = new Point(333, 65);
			ovalTrainer5.Name = StringResources.Strings.Get(92108);
			ovalTrainer5.Size = new Size(10, 10);
			ovalTrainer5.Tag = StringResources.Strings.Get(23424);
			ovalTrainer5.Click += TrainerRating_Click;
			pnlTrainingRating.Controls.Add(lblTrainingHigh);
			pnlTrainingRating.Controls.Add(lblTrainingLow);
			pnlTrainingRating.Controls.Add(lblTrainingScale);
			pnlTrainingRating.Controls.Add(lblTrainingLine);
			pnlTrainingRating.Controls.Add(lblTrainingQuestion);
			pnlTrainingRating.Controls.Add(shapeContainerTraining);
			pnlTrainingRating.Dock = DockStyle.Top;
			pnlTrainingRating.Location = new Point(0, 139);
			pnlTrainingRating.Name = StringResources.Strings.Get(92140);
			pnlTrainingRating.Size = new Size(523, 100);
			pnlTrainingRating.TabIndex = 2;
			lblTrainingHigh.Font = new Font(StringResources.Strings.Get(28156), 10f, FontStyle.Bold);
			lblTrainingHigh.ForeColor = Color.Green;
			lblTrainingHigh.Location = new Point(374, 61);
			lblTrainingHigh.Name = StringResources.Strings.Get(92164);
			lblTrainingHigh.Size = new Size(136, 17);
			lblTrainingHigh.TabIndex = 5;
			lblTrainingHigh.Text = StringResources.Strings.Get(92198);
			lblTrainingHigh.TextAlign = ContentAlignment.MiddleLeft;
			lblTrainingLow.Font = new Font(StringResources.Strings.Get(28156), 10f, FontStyle.Bold);
			lblTrainingLow.ForeColor = Color.Red;
			lblTrainingLow.Location = new Point(2, 61);
			lblTrainingLow.Name = StringResources.Strings.Get(92220);
			lblTrainingLow.Size = new Size(144, 17);
			lblTrainingLow.TabIndex = 4;
			lblTrainingLow.Text = StringResources.Strings.Get(92254);
			lblTrainingLow.TextAlign = ContentAlignment.MiddleRight;
			lblTrainingScale.AutoSize = true;
			lblTrainingScale.BackColor = Color.Black;
			lblTrainingScale.Font = new Font(StringResources.Strings.Get(28156), 10f, FontStyle.Bold);
			lblTrainingScale.ForeColor = Color.White;
			lblTrainingScale.Location = new Point(175, 32);
			lblTrainingScale.Name = StringResources.Strings.Get(92270);
			lblTrainingScale.Size = new Size(173, 17);
			lblTrainingScale.TabIndex = 3;
			lblTrainingScale.Text = StringResources.Strings.Get(91322);
			lblTrainingLine.BackColor = Color.White;
			lblTrainingLine.BorderStyle = BorderStyle.Fixed3D;
			lblTrainingLine.Location = new Point(0, 53);
			lblTrainingLine.Name = StringResources.Strings.Get(92308);
			lblTrainingLine.Size = new Size(523, 2);
			lblTrainingLine.TabIndex = 2;
			lblTrainingLine.Text = StringResources.Strings.Get(27790);
			lblTrainingQuestion.AutoSize = true;
			lblTrainingQuestion.Dock = DockStyle.Top;
			lblTrainingQuestion.Font = new Font(StringResources.Strings.Get(28156), 10f, FontStyle.Bold);
			lblTrainingQuestion.ForeColor = Color.Transparent;
			lblTrainingQuestion.Location = new Point(0, 0);
			lblTrainingQuestion.Name = StringResources.Strings.Get(92342);
			lblTrainingQuestion.Size = new Size(181, 17);
			lblTrainingQuestion.TabIndex = 0;
			lblTrainingQuestion.Text = StringResources.Strings.Get(92368);
			shapeContainerTraining.Location = new Point(0, 0);
			shapeContainerTraining.Margin = new Padding(0);
			shapeContainerTraining.Name = StringResources.Strings.Get(92416);
			shapeContainerTraining.Shapes.AddRange(new Shape[] { ovalTraining5, ovalTraining4, ovalTraining2, ovalTraining3, ovalTraining1 });
			shapeContainerTraining.Size = new Size(523, 100);
			shapeContainerTraining.TabIndex = 1;
			shapeContainerTraining.TabStop = false;
			ovalTraining5.BackColor = Color.FromArgb(255, 153, 3);
			ovalTraining5.BackStyle = BackStyle.Opaque;
			ovalTraining5.BorderColor = Color.FromArgb(255, 153, 3);
			ovalTraining5.FillColor = Color.White;
			ovalTraining5.FillGradientColor = Color.Maroon;
			ovalTraining5.Location = new Point(333, 65);
			ovalTraining5.Name = StringResources.Strings.Get(92450);
			ovalTraining5.Size = new Size(10, 10);
			ovalTraining5.Tag = StringResources.Strings.Get(23424);
			ovalTraining5.Click += TrainingRating_Click;
			ovalTraining4.BackColor = Color.FromArgb(255, 153, 3);
			ovalTraining4.BackStyle = BackStyle.Opaque;
			ovalTraining4.BorderColor = Color.FromArgb(255, 153, 3);
			ovalTraining4.FillColor = Color.White;
			ovalTraining4.FillGradientColor = Color.Maroon;
			ovalTraining4.Location = new Point(294, 65);
			ovalTraining4.Name = StringResources.Strings.Get(92484);
			ovalTraining4.Size = new Size(10, 10);
			ovalTraining4.Tag = StringResources.Strings.Get(35934);
			ovalTraining4.Click += TrainingRating_Click;
			ovalTraining2.BackColor = Color.FromArgb(255, 153, 3);
			ovalTraining2.BackStyle = BackStyle.Opaque;
			ovalTraining2.BorderColor = Color.FromArgb(255, 153, 3);
			ovalTraining2.FillColor = Color.White;
			ovalTraining2.FillGradientColor = Color.Maroon;
			ovalTraining2.Location = new Point(217, 65);
			ovalTraining2.Name = StringResources.Strings.Get(92518);
			ovalTraining2.Size = new Size(10, 10);
			ovalTraining2.Tag = StringResources.Strings.Get(10366);
			ovalTraining2.Click += TrainingRating_Click;
			ovalTraining3.BackColor = Color.FromArgb(255, 153, 3);
			ovalTraining3.BackStyle = BackStyle.Opaque;
			ovalTraining3.BorderColor = Color.FromArgb(255, 153, 3);
			ovalTraining3.FillColor = Color.White;
			ovalTraining3.FillGradientColor = Color.Maroon;
			ovalTraining3.Location = new Point(256, 65);
			ovalTraining3.Name = StringResources.Strings.Get(92552);
			ovalTraining3.Size = new Size(10, 10);
			ovalTraining3.Tag = StringResources.Strings.Get(10372);
			ovalTraining3.Click += TrainingRating_Click;
			ovalTraining1.BackColor = Color.FromArgb(255, 153, 3);
			ovalTraining1.BackStyle = BackStyle.Opaque;
			ovalTraining1.BorderColor = Color.FromArgb(255, 153, 3);
			ovalTraining1.FillColor = Color.White;
			ovalTraining1.FillGradientColor = Color.White;
			ovalTraining1.Location = new Point(179, 65);
			ovalTraining1.Name = StringResources.Strings.Get(92586);
			ovalTraining1.Size = new Size(10, 10);
			ovalTraining1.Tag = StringResources.Strings.Get(12690);
			ovalTraining1.Click += TrainingRating_Click;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Black;
			ClientSize = new Size(625, 578);
			Controls.Add(pnlContent);
			Controls.Add(pnlHeader);
			FormBorderStyle = FormBorderStyle.None;
			Name = StringResources.Strings.Get(92620);
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = StringResources.Strings.Get(92620);
			Paint += frmFeedback_Paint;
			pnlHeader.ResumeLayout(false);
			pnlHeader.PerformLayout();
			((ISupportInitialize)picLogo).EndInit();
			pnlContent.ResumeLayout(false);
			pnlFeedbackRating.ResumeLayout(false);
			pnlFeedbackRating.PerformLayout();
			pnlTrainerRating.ResumeLayout(false);
			pnlTrainerRating.PerformLayout();
			pnlTrainingRating.ResumeLayout(false);
			pnlTrainingRating.PerformLayout();
			ResumeLayout(false);
		}
	}
}
