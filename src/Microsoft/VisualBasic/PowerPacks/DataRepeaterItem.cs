#define CODE_ANALYSIS
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Microsoft.VisualBasic.PowerPacks
{
	///' <summary>
	///' Summary description for DataRepeaterItem.
	///' </summary>
	[Designer("Microsoft.VisualBasic.PowerPacks.Design.DataRepeaterItemDesigner, Microsoft.VisualBasic.PowerPacks.VsPackage, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[Docking(System.Windows.Forms.DockingBehavior.Never)]
	[ToolboxItem(false)]
	[DataRepeaterSRDescription("DescriptionDataRepeaterItem")]
	public class DataRepeaterItem : System.Windows.Forms.Panel
	{

		#region ' Class Data, Properties Data'

		///' <summary>
		///' Bindings for this item go in this List.
		///' </summary>
		private List<DataRepeaterBindingBase> m_dataRepeaterBindings = new List<DataRepeaterBindingBase>();

		///' <summary>
		///' This is here, so we don't have to recreate the object every time
		///' someone wants to get at it.
		///' </summary>
		private AccessibleObject m_accessibilityInstance;

		private bool mblnIsDirty;

		///' <summary>
		///' Index of this DataRepeaterItem in the Content.
		///' </summary>
		private int mlngItemIndex;

		private bool mblnInvalid;

		///' <summary>
		///' Indicates that the appearance of this item needs to be updated.
		///' </summary>
		private bool mbAppearanceUpdateNeeded = false;

		///' <summary>
		///' The parent repeater.  It is set in the constructor.
		///' </summary>
		private DataRepeater m_ownerDataRepeater;

		///' Edit state '
		private bool m_bEditing = false;

		///' <summary>
		///' This is a flag used to indicate that the editing service on the 
		///' repeater was used to enter edit mode.
		///' </summary>
		private bool m_bEditingLocByRepeater = false;

		#endregion

		///' Constructors and Destructor 
		#region ' Constructors and Destructor'

		private static readonly object EVENT_CHILDMOUSEDOWN = new object();

		/// <summary>
		/// Designer or plain construction: no owner repeater is stored, so layout follows the
		/// Parent only once the item is placed in a DataRepeater.
		/// </summary>
		public DataRepeaterItem()
		{
			InitClass();
		}

		///' <summary>
		///' Internal constructor called by DataRepeater
		///' </summary>
		///' <remarks>The repeater is allowed to be null</remarks>
		internal DataRepeaterItem(DataRepeater repeater)
		{
			m_ownerDataRepeater = repeater;
			InitClass();

		}

		///' <summary>
		///' Called by our constructors to do general object initialization
		///' </summary>
		private void InitClass()
		{
			AutoScroll = false;
			TabStop = true;
			this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);
		}

		#endregion

		///' Protected 
		#region ' Protected'

		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new DataRepeaterItemAccessibleObject(this);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			InvalidateNC();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			InvalidateNC();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);

			InvalidateNC();
		}

		[SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			base.OnPreviewKeyDown(e);

			//'The DataRepeaterItem can hold a control and should expect keyboard input
			switch ((int)e.KeyData - (int)Keys.Left) 
			{
				case 0:
				case 1:
				case 2:
				case 3:
					// Marking arrows as input keys keeps them from being used for focus
					// navigation, so the item and its children receive them.
					e.IsInputKey = true;
					break;
			}
		}

		/// <summary>
		/// The repeater owns one shared ItemSize. Any bounds request first becomes the new
		/// ItemSize, clamped so negative sizes become 0. The repeater's size is then read back, so
		/// every item keeps the same size.
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, System.Windows.Forms.BoundsSpecified specified)
		{

			if (m_ownerDataRepeater != null)
			{
				m_ownerDataRepeater.ItemSize = new System.Drawing.Size(Math.Max(width, 0), Math.Max(height, 0));
			}

			//'If we are in the Repeater, we need to render the item
			//'with the size specified in the repeater
			if (ownerDataRepeater != null)
			{
				width = ownerDataRepeater.ItemSize.Width;
				height = ownerDataRepeater.ItemSize.Height;
			}

			base.SetBoundsCore(x, y, width, height, specified);
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
		protected override void WndProc(ref Message m)
		{
			// Base processing runs first because the WM_NCHITTEST override below reads the
			// m.Result it produced.
			base.WndProc(ref m);

			//// Windows messages
			if (m.Msg == Win32NativeMethods.WM_PARENTNOTIFY) 
			{
				// For WM_PARENTNOTIFY the low 16 bits of WParam hold the child's message. Only
				// left and right button presses on a child raise ChildMouseDown.
				if ((m.WParam.ToInt32() & 0xffff) == Win32NativeMethods.WM_LBUTTONDOWN || (m.WParam.ToInt32() & 0xffff) == Win32NativeMethods.WM_RBUTTONDOWN) 
				{
					raise_ChildMouseDown(this, EventArgs.Empty);
				}
			}

			// The custom non-client sizing, hit testing and painting apply only while the item
			// sits in a DataRepeater. Each helper dereferences ownerDataRepeater without a null
			// check.
			if (ownerDataRepeater != null) {
				////adjust bounds
				if (m.Msg == Win32NativeMethods.WM_NCCALCSIZE) 
				{
					AdjustRects(ref m);
				}
				if (m.Msg == Win32NativeMethods.WM_NCHITTEST) 
				{
					OnNCHitTest(ref m);
				}
				if (m.Msg == Win32NativeMethods.WM_NCPAINT) 
				{
					OnDrawNCArea(ref m);
				}
			}
		}

		#endregion

		///' Public 
		#region ' Public'

		#region ' Properties'

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new System.Windows.Forms.AccessibleObject AccessibilityObject
		{
			// Created lazily and cached, so callers always get the same accessible object for this
			// item.
			get
			{
				if (m_accessibilityInstance == null)
				{
					m_accessibilityInstance = CreateAccessibilityInstance();
				}
				return m_accessibilityInstance;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new string AccessibleDefaultActionDescription
		{
			// The Accessible* properties are read from the accessible object, and their setters
			// drop the value. Designer or code assignments have no effect.
			get {
				return AccessibilityObject.DefaultAction;
			}
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new string AccessibleDescription
		{
			get {
				return AccessibilityObject.Description;
			}
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new string AccessibleName
		{
			get {
				return AccessibilityObject.Name;
			}
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new AccessibleRole AccessibleRole
		{
			get {
				return AccessibilityObject.Role;
			}
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new AnchorStyles Anchor {
			get { return base.Anchor; }
			set { base.Anchor = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new DockStyle Dock {
			get { return base.Dock; }
			set { base.Dock = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DataRepeaterSRCategory("CatData"), DataRepeaterSRDescription("DataRepeaterItemPropIsCurrent")]
		public bool IsCurrent
		{
			get {
				// Only an item whose direct Parent is a DataRepeater can be current. A detached
				// item always reports false.
				if (!(Parent is DataRepeater))
				{
					return false;
				}
				return (((DataRepeater)(Parent)).CurrentItemIndex == ItemIndex);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DataRepeaterSRCategory("CatData"), DataRepeaterSRDescription("DataRepeaterItemPropIsDirty")]
		public bool IsDirty
		{
			get { return mblnIsDirty; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DataRepeaterSRCategory("CatData"), DataRepeaterSRDescription("DataRepeaterItemPropItemIndex")]
		public int ItemIndex
		{
			get { return mlngItemIndex; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new System.Drawing.Point Location {
			get { return base.Location; }
			set { base.Location = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new string Name {
			get { return base.Name; }
			set { base.Name = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new int TabIndex {
			get { return base.TabIndex; }
			set { base.TabIndex = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new bool TabStop {
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new bool Visible {
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		#endregion

		#region ' Events'

		/// <summary>
		/// Stored in the Events list under a static key, so no delegate field is kept per item.
		/// </summary>
		internal event EventHandler ChildMouseDown
		{
			add { this.Events.AddHandler(EVENT_CHILDMOUSEDOWN, value); }
			remove { this.Events.RemoveHandler(EVENT_CHILDMOUSEDOWN, value); }
		}

		#endregion

		#region ' Functions'
		private void raise_ChildMouseDown(object sender, EventArgs e)
		{
			EventHandler handler = (EventHandler)(Events[EVENT_CHILDMOUSEDOWN]);
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		///' <summary>
		///' Helper function to trigger notification of the non-client area 
		///' changing on this item.
		///' </summary>
		///' <remarks>
		///' This is a helper function that can be called at run-time or 
		///' design-time</remarks>
		internal void InvalidateNC()
		{
			// Force it to recalculate and repaint non-client area
			Win32NativeMethods.SetWindowPos(Handle, IntPtr.Zero, 0, 0, 0, 0, 55);

		}

		///' <summary>
		///' Sets the dirty flag value of the receiving item
		///' </summary>
		///' <param name="value">Dirty flag value</param>
		internal void SetDirtyState(bool value)
		{
			mblnIsDirty = value;
		}

		///' <summary>
		///' Sets the receiving item's index within the repeater content
		///' </summary>
		///' <param name="value">Item index</param>
		internal void SetItemIndex(int value)
		{
			mlngItemIndex = value;
		}

		#endregion

		#endregion

		///' Private 
		#region ' Private'

		#region ' Properties'

		///' <summary>
		///' Private function to expose the parent data repeater
		///' </summary>
		private DataRepeater ownerDataRepeater
		{
			// Unlike the field set in the constructor, this follows the live Parent, so it is null
			// until the item is added to a DataRepeater.
			get {
				if ((Parent != null) && (Parent is DataRepeater))
				{
					return (DataRepeater)Parent;
				}
				return null;
			}
		}

		///' <summary>
		///' Bindings for this item
		///' </summary>
		internal List<DataRepeaterBindingBase> DataRepeaterBindings
		{
			get { return m_dataRepeaterBindings; }
		}

		///' <summary>
		///' Indicates that the editing service on the repeater was used to enter edit mode
		///' </summary>
		internal bool EditingLocByRepeater
		{
			get { return m_bEditingLocByRepeater; }
			set { m_bEditingLocByRepeater = value; }
		}

		///' <summary>
		///' Indicates that the receiving data item is the target of active editing
		///' </summary>
		///' <value>
		///' True to indicate that the objects edit mode is set to true
		///' </value>
		internal bool Editing
		{
			get { return m_bEditing; }
			// Entering edit mode also marks the item dirty. Leaving edit mode does not clear the
			// dirty flag; only SetDirtyState does.
			set {
				m_bEditing = value;
				if (m_bEditing)
				{
					mblnIsDirty = true;
				}

				// Repaint the non-client area so the header switches between the edit image and
				// the current-row image.
				this.InvalidateNC();
			}
		}

		///' <summary>
		///' Indicates whether the receiving data item is invalid.
		///' </summary>
		internal bool IsInvalid
		{
			get { return mblnInvalid; }
			set { mblnInvalid = value; }
		}

		///' <summary>
		///' Controls whether the receiving object will update its visual 
		///' appearance at the next painting cycle.
		///' </summary>
		internal bool UpdateAppearanceNeeded
		{
			get { return mbAppearanceUpdateNeeded; }
			set { mbAppearanceUpdateNeeded = value; }
		}

		#endregion

		#region ' Functions'

		/// <summary>
		/// Clamped to 0 so an inverted RECT never yields a negative size. The callers rely on 0 to
		/// skip drawing.
		/// </summary>
		private static int GetWidth(Win32NativeMethods.RECT rect2)
		{
			return Math.Max(rect2.right - rect2.left, 0);
		}

		private static int GetHeight(Win32NativeMethods.RECT rect2)
		{
			return Math.Max(rect2.bottom - rect2.top, 0);
		}

		///' <summary>
		///' Handles WM_NCCALCSIZE by running the rectangle passed with the message
		///' through the header, padding and border calculations
		///' </summary>
		///' <param name="m"></param>
		private void AdjustRects(ref Message m)
		{
			// For WM_NCCALCSIZE, LParam points at the proposed rectangle. It is read, passed
			// through the header, padding and border steps in that order, then written back.
			Win32NativeMethods.RECT rect;
			rect = (Win32NativeMethods.RECT)Marshal.PtrToStructure(m.LParam, typeof(Win32NativeMethods.RECT));

			Inflate_Rect(ref rect);

			PadClient(ref rect);

			AddBorder(ref rect);

			Marshal.StructureToPtr(rect, m.LParam, false);
		}

		///' <summary>
		///' Handles the WM_NCHITTEST message
		///' </summary>
		///' <param name="m"></param>
		private static void OnNCHitTest(ref Message m)
		{
			// Only a client-area hit is turned into HTCAPTION. Border and other non-client results
			// from the base handler pass through unchanged.
			if ((int)m.Result == Win32NativeMethods.HTCLIENT)
			{
				m.Result = (IntPtr)Win32NativeMethods.HTCAPTION;
			}
		}

		private void OnDrawNCArea(ref Message m)
		{
			// GetWindowDC covers the whole window including the non-client area, so drawing uses
			// window coordinates from 0,0 to Width,Height. A failed call throws before any
			// drawing.
			IntPtr dc;
			try
			{
				dc = Win32NativeMethods.GetWindowDC(m.HWnd);
			}
			catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException)
			{
				// No user32 window DC (Mono on Linux): the non-client area keeps the base painting.
				return;
			}
			if (dc == IntPtr.Zero)
			{
				throw new Win32Exception();
			}
			try
			{
				System.Drawing.Graphics g = Graphics.FromHdcInternal(dc);
				try
				{
					Win32NativeMethods.RECT rect2 = new Win32NativeMethods.RECT();
					rect2.left = 0;
					rect2.top = 0;
					rect2.right = Width;
					rect2.bottom = Height;

					// Order matters: the header is painted first, then the underline, then the
					// border and selection outline over the remaining area.
					DrawMoveHandle(g, rect2);

					//' Border on 1 edge
					DrawUnderline(g, rect2);

					//' Border on 4 edges, highlight
					DrawSelection(g, rect2);
				}
				finally
				{
					if (g != null)
					{
						((IDisposable)g).Dispose();
					}
				}
			}
			finally
			{
				// The window DC must be released even if drawing throws; the finally block
				// guarantees this.
				int released = Win32NativeMethods.ReleaseDC(m.HWnd, dc);
			}
		}

		private void Inflate_Rect(ref Win32NativeMethods.RECT clientRect)
		{
			// The header width is taken from the left or right edge in vertical layout, depending
			// on RightToLeft, and from the top edge in horizontal layout.
			int moveHandleSize = GetMoveHandleSize(clientRect);
			//' add space for the handle
			Win32NativeMethods.RECT rect = clientRect;
			if (ownerDataRepeater.LayoutStyle == DataRepeaterLayoutStyles.Vertical)
			{
				if (ownerDataRepeater.RightToLeft == System.Windows.Forms.RightToLeft.No)
				{
					rect.left = rect.left + moveHandleSize;
				}
				else
				{
					rect.right = rect.right - moveHandleSize;
				}
			}
			else if (ownerDataRepeater.LayoutStyle == DataRepeaterLayoutStyles.Horizontal)
			{
				rect.top = rect.top + moveHandleSize;
			}
			clientRect = rect;
		}

		///' <summary>
		///' Simulate leaving space for a border to be drawn
		///' render the items together when no boarder is drawn
		///' </summary>
		///' <param name="clientRect"></param>
		///' <remarks>We don't always leave room for a border on the edge of the control, this is so 
		///' the boarders will overlap when you render the control.</remarks>
		private void PadClient(ref Win32NativeMethods.RECT clientRect)
		{
			Win32NativeMethods.RECT rect = clientRect;
			if (ownerDataRepeater.LayoutStyle == DataRepeaterLayoutStyles.Vertical)
			{
				rect = clientRect;
				// Only 1 pixel is trimmed, from the side where the next item follows: the bottom
				// in vertical layout, the right side in horizontal layout, or the left side with
				// RightToLeft. Min keeps an empty rectangle from being trimmed below 0.
				rect.bottom = rect.bottom - Math.Min(1, GetHeight(clientRect));
			}
			else if (ownerDataRepeater.LayoutStyle == DataRepeaterLayoutStyles.Horizontal)
			{
				if (ownerDataRepeater.RightToLeft == System.Windows.Forms.RightToLeft.No)
				{
					rect = clientRect;
					rect.right = rect.right - Math.Min(1, GetWidth(clientRect));
				}
				else
				{
					rect = clientRect;
					rect.left = rect.left + Math.Min(1, GetWidth(clientRect));
				}
			}
			clientRect = rect;
		}

		///' <summary>
		///' Add a border to the control
		///' </summary>
		///' <param name="clientRect"></param>
		private void AddBorder(ref Win32NativeMethods.RECT clientRect)
		{
			//' add space for the border
			Win32NativeMethods.RECT rect;
			// The 2-pixel border space is reserved only when no header is shown and the item is
			// enabled, matching the condition under which DrawSelection draws.
			if (!ownerDataRepeater.ItemHeaderVisible && Enabled)
			{
				rect = clientRect;
				rect.left = rect.left + Math.Min(2, GetWidth(rect));
				rect.top = rect.top + Math.Min(2, GetHeight(rect));
				rect.right = rect.right - Math.Min(2, GetWidth(rect));
				rect.bottom = rect.bottom - Math.Min(2, GetHeight(rect));
				clientRect = rect;
			}
		}

		///' <summary>
		///' How wide the item header area is
		///' </summary>
		///' <param name="itemRectangle"></param>
		private int GetMoveHandleSize(Win32NativeMethods.RECT itemRectangle)
		{
			//' add space for the handle
			int moveHandleSize = 0;
			// Clamped to the item's extent. For example, a header size of 15 in a 10-pixel-wide
			// vertical item gives 10. With the header hidden the size is 0, and no handle is
			// drawn.
			if (ownerDataRepeater.ItemHeaderVisible)
			{
				if (ownerDataRepeater.LayoutStyle == DataRepeaterLayoutStyles.Vertical)
				{
					moveHandleSize = Math.Min(ownerDataRepeater.ItemHeaderSize, GetWidth(itemRectangle));
				}
				else if (ownerDataRepeater.LayoutStyle == DataRepeaterLayoutStyles.Horizontal)
				{
					moveHandleSize = Math.Min(ownerDataRepeater.ItemHeaderSize, GetHeight(itemRectangle));
				}
			}
			return moveHandleSize;
		}

		///' <summary>
		///' Get the rectangle of the move handle
		///' </summary>
		///' <param name="itemRectangle"></param>
		private System.Drawing.Rectangle GetMoveHandleRectangle(Win32NativeMethods.RECT itemRectangle)
		{
			//' add space for the handle
			int moveHandleSize = GetMoveHandleSize(itemRectangle);
			System.Drawing.Rectangle moveHandleRectangle = System.Drawing.Rectangle.Empty;
			if (ownerDataRepeater.LayoutStyle == DataRepeaterLayoutStyles.Vertical)
			{
				if (ownerDataRepeater.RightToLeft == System.Windows.Forms.RightToLeft.No)
				{
					moveHandleRectangle = new System.Drawing.Rectangle(itemRectangle.left, itemRectangle.top, moveHandleSize, GetHeight(itemRectangle));
				}
				else
				{
					moveHandleRectangle = new System.Drawing.Rectangle(itemRectangle.right - moveHandleSize, itemRectangle.top, moveHandleSize, GetHeight(itemRectangle));
				}
			}
			else if (ownerDataRepeater.LayoutStyle == DataRepeaterLayoutStyles.Horizontal)
			{
				moveHandleRectangle = new System.Drawing.Rectangle(itemRectangle.left, itemRectangle.top, GetWidth(itemRectangle), moveHandleSize);
			}
			return moveHandleRectangle;
		}

		///' <summary>
		///' Indicates that this item is the current item and has the focus
		///' </summary>
		///' <value>
		///' True if this item is the current item and has the focus, false otherwise.
		///' </value>
		private bool SelectedAndFocused
		{
			get {
				// Both conditions are needed: the repeater's current item must be this one, and it
				// must hold keyboard focus. Otherwise the header uses BackColor and black.
				if ((ownerDataRepeater.CurrentItem != this) || (Focused == false))
				{
					return false;
				}
				return true;
			}
		}

		///' <summary>
		///' Returns the selection color
		///' </summary>
		private System.Drawing.Color ItemSelectionColor
		{
			get {
				System.Drawing.Color selectionColor;
				if (SelectedAndFocused)
				{
					selectionColor = ownerDataRepeater.SelectionColor;
				}
				else
				{
					selectionColor = BackColor;
				}
				return selectionColor;
			}
		}

		///' <summary>
		///' Returns the font color of the receiving item
		///' </summary>
		private System.Drawing.Color ItemFontColor
		{
			get {
				System.Drawing.Color fontColor;
				if (SelectedAndFocused)
				{
					fontColor = System.Drawing.Color.White;
				}
				else
				{
					fontColor = System.Drawing.Color.Black;
				}
				return fontColor;
			}
		}

		///' <summary>
		///' Returns the appropriate image for the receiving item
		///' </summary>
		private System.Drawing.Image ItemImage
		{
			get {
				System.Drawing.Image img;
				// At design time the move image is always shown. At run time only the current item
				// gets an image: the edit image while Editing, otherwise the current-row image.
				if (DesignMode)
				{
					//' show the move handle at design time, 
					//' even if not the current row
					img = DataRepeaterSR.GetImage("DataRepeaterMoveCurrent.bmp");
				}
				else if (ownerDataRepeater.CurrentItem == this)
				{
					if (m_bEditing == true)
					{
						img = DataRepeaterSR.GetImage("DataRepeaterEditImage.bmp");
					}
					else
					{
						img = DataRepeaterSR.GetImage("DataRepeaterMoveCurrent.bmp");
					}
				}
				else
				{
					//' show nothing
					img = null;
				}
				return img;
			}
		}

		#endregion

		#region ' Event drawing code'

		///' <summary>
		///' Draws the header move handle on a row at run-time.
		///' </summary>
		///' <param name="g"></param>
		///' <param name="rect2"></param>
		private void DrawMoveHandle(System.Drawing.Graphics g, Win32NativeMethods.RECT rect2)
		{
			System.Drawing.Rectangle moveHandleRect = GetMoveHandleRectangle(rect2);

			// A zero width or height means the header is hidden or has no room; nothing is drawn.
			if ((moveHandleRect.Width == 0) || (moveHandleRect.Height == 0))
			{
				return;
			}

			System.Drawing.Color bkColor = ItemSelectionColor;
			System.Drawing.Color fontColor = ItemFontColor;
			using (System.Drawing.Brush br = new System.Drawing.SolidBrush(bkColor)) 
			{
				g.FillRectangle(br, moveHandleRect);
			}
			ControlPaint.DrawBorder3D(g, moveHandleRect);

			System.Drawing.Image img = ItemImage;

			////If the move handle image fits inside the move handle RECT, then draw it
			if (img != null)
			{
				// The image is drawn only if it fits entirely; it is never scaled down.
				if (moveHandleRect.Width >= img.Width && moveHandleRect.Height >= img.Height)
				{
					if (ownerDataRepeater.LayoutStyle == DataRepeaterLayoutStyles.Vertical && ownerDataRepeater.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
					{
						// Rotation is applied to the returned image object in place, before it is
						// drawn.
						img.RotateFlip(RotateFlipType.Rotate180FlipNone);
					}
					else if (ownerDataRepeater.LayoutStyle == DataRepeaterLayoutStyles.Horizontal)
					{
						img.RotateFlip(RotateFlipType.Rotate90FlipNone);
					}

					ImageAttributes imgAttr;
					ColorMap[] colorMap = new ColorMap[1];
					colorMap[0] = new ColorMap();
					// Black pixels in the bitmap are recoloured to the font colour, white when
					// selected and focused, and magenta pixels are made transparent.
					colorMap[0].OldColor = System.Drawing.Color.Black;
					colorMap[0].NewColor = fontColor;
					imgAttr = new ImageAttributes();
					try
					{
						imgAttr.SetRemapTable(colorMap);
						imgAttr.SetColorKey(System.Drawing.Color.Magenta, System.Drawing.Color.Magenta);

						// Centred in the handle. For example, a 20x40 handle and a 16x16 image
						// give offsets of 2 and 12.
						g.DrawImage(img, new System.Drawing.Rectangle(moveHandleRect.Left + ((moveHandleRect.Width - img.Width) / 2), moveHandleRect.Top + ((moveHandleRect.Height - img.Height) / 2), img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttr);
					}
					finally
					{
						imgAttr.Dispose();
					}
				}
			}

			//' Adjust nonclient rectangle for client area
			Inflate_Rect(ref rect2);
		}

		///' <summary>
		///' Draws the underline, in case the control is being used as a single entity
		///' </summary>
		///' <param name="g"></param>
		///' <param name="rect2"></param>
		private void DrawUnderline(System.Drawing.Graphics g, Win32NativeMethods.RECT rect2)
		{
			if (GetWidth(rect2) == 0)
			{
				return;
			}

			if (GetHeight(rect2) == 0)
			{
				return;
			}

			// The line is drawn along the same edge that PadClient trims, so adjacent items share
			// one separator.
			System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDark);
			try
			{
				if (ownerDataRepeater.LayoutStyle == DataRepeaterLayoutStyles.Vertical)
				{
					checked
					{
						// The -1 keeps the line on the last pixel row inside the window. The
						// checked block throws on overflow rather than wrapping.
						g.DrawLine(pen, rect2.left, rect2.bottom - 1, rect2.right - 1, rect2.bottom - 1);
					}
				}
				else if (ownerDataRepeater.LayoutStyle == DataRepeaterLayoutStyles.Horizontal)
				{
					if (ownerDataRepeater.RightToLeft == System.Windows.Forms.RightToLeft.No)
					{
						checked
						{
							g.DrawLine(pen, rect2.right - 1, rect2.top, rect2.right - 1, rect2.bottom - 1);
						}
					}
					else
					{
						g.DrawLine(pen, rect2.left, rect2.top, rect2.left, rect2.bottom - 1);
					}
				}
			}
			finally
			{
				if (pen != null)
				{
					((IDisposable)pen).Dispose();
				}
			}


			//' Adjust nonclient rectangle for client area
			PadClient(ref rect2);
		}

		///' <summary>
		///' As part of the nonclient draw, if there is no move handle, 
		///' draw our in-built border and selection handling
		///' </summary>
		///' <param name="g"></param>
		///' <param name="rect2"></param>
		private void DrawSelection(System.Drawing.Graphics g, Win32NativeMethods.RECT rect2)
		{
			//' Selection rectangle
			if (!ownerDataRepeater.ItemHeaderVisible && Enabled)
			{
				if (GetWidth(rect2) == 0)
				{
					return;
				}

				if (GetHeight(rect2) == 0)
				{
					return;
				}

				// The background-coloured rectangle is drawn first, so an item that is not current
				// shows no visible outline.
				using (System.Drawing.Pen pen = new System.Drawing.Pen(BackColor)) 
				{
					checked
					{
						g.DrawRectangle(pen, rect2.left, rect2.top, GetWidth(rect2) - 1, GetHeight(rect2) - 1);
					}

					//' Adjust non-client rectangle for client area - ie remove the "Border" (background color drawn rectangle)
					Win32NativeMethods.RECT rect = rect2;
					rect.left = rect.left + 1;
					rect = rect2;
					rect.top = rect.top + 1;
					rect = rect2;
					rect.right = rect.right - 1;
					rect = rect2;
					rect.bottom = rect.bottom - 1;
	
					if ((GetWidth(rect2) != 0) && (GetHeight(rect2) != 0))
					{
						//' Draw selection rectangle (or just a border)
						checked
						{
							g.DrawRectangle(pen, rect2.left, rect2.top, GetWidth(rect2) - 1, GetHeight(rect2) - 1);
						}

						//' Draw Dotted-Line rectangle
						if (ownerDataRepeater.CurrentItem == this)
						{
							pen.Color = System.Drawing.SystemColors.ControlDark;
							pen.DashStyle = DashStyle.Dot;
							checked
							{
								g.DrawRectangle(pen, rect2.left, rect2.top, GetWidth(rect2) - 1, GetHeight(rect2) - 1);
							}
						}
					}
				}


				//' Adjust nonclient rectangle for client area - ie remove the Border 
				//' (This way, the background color drawn rectangle is gone)
				AddBorder(ref rect2);
			}
		}



		#endregion
		#endregion


		#region ' Helper class'

		///' <summary>
		///' Wraps an object instances and exposes it as an accessibility object
		///' that can be manipulated by automation services
		///' </summary>
		internal sealed class DataRepeaterItemAccessibleObject : AccessibleObject
		{
			/// <summary>
			/// Built either around a live item or around a repeater and index. The second form
			/// covers rows with no item control, which are reported as Offscreen.
			/// </summary>
			private DataRepeaterItem ownerDataRepeaterItem = null;
			private DataRepeater ownerDataRepeater = null;
			private int itemIndex = -1;

			public DataRepeaterItemAccessibleObject(DataRepeaterItem ownerDataRepeaterItem)
			{
				this.ownerDataRepeaterItem = ownerDataRepeaterItem;
			}

			public DataRepeaterItemAccessibleObject(DataRepeater ownerDataRepeater, int itemIndex)
			{
				this.ownerDataRepeater = ownerDataRepeater;
				this.itemIndex = itemIndex;
			}

			private DataRepeater owningDataRepeater
			{
				get {
					if (ownerDataRepeaterItem != null)
					{
						return ownerDataRepeaterItem.ownerDataRepeater;
					}
					else
					{
						return ownerDataRepeater;
					}
				}
			}

			private int owningItemIndex
			{
				get {
					if (ownerDataRepeaterItem != null)
					{
						return ownerDataRepeaterItem.ItemIndex;
					}
					else
					{
						return itemIndex;
					}
				}
			}


			public override string Name
			{
				// The name is formatted from the item index, so it changes when the item is
				// reassigned to another row.
				get { return DataRepeaterSR.GetString("DataRepeaterItemAccName", owningItemIndex); }
				set
				{
				}
			}


			public override System.Drawing.Rectangle Bounds
			{
				get {
					if (owningDataRepeater != null)
					{
						// Screen bounds come from the repeater's item location and the shared
						// ItemSize. The result is empty when there is no owning repeater.
						System.Drawing.Rectangle boundsRect = new System.Drawing.Rectangle(owningDataRepeater.PointToScreen(owningDataRepeater.GetItemLocation(owningItemIndex)), owningDataRepeater.ItemSize);
						return boundsRect;
					}
					else
					{
						return System.Drawing.Rectangle.Empty;
					}
				}
			}

			public override System.Windows.Forms.AccessibleObject Parent
			{
				get {
					if (owningDataRepeater != null)
					{
						return owningDataRepeater.AccessibilityObject;
					}
					return null;
				}
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.Client; }
			}

			public override AccessibleStates State
			{
				get {
					AccessibleStates states = AccessibleStates.None;
					if (owningDataRepeater != null)
					{
						states |= AccessibleStates.Selectable;


						if (owningItemIndex == owningDataRepeater.CurrentItemIndex)
						{
							states |= AccessibleStates.Selected;
						}

						if (ownerDataRepeaterItem == null)
						{
							states |= AccessibleStates.Offscreen;
						}
					}
					return states;
				}
			}

			public override string Value
			{
				get { return base.Value; }
				set
				{
				}
			}

			public override AccessibleObject GetChild(int index)
			{
				// The range check also covers the index-only form, whose child count is 0, so
				// ownerDataRepeaterItem is never touched when it is null.
				if (index >= 0 && index < GetChildCount())
				{
					return ownerDataRepeaterItem.Controls[index].AccessibilityObject;
				}
				return null;
			}

			public override int GetChildCount()
			{
				if (ownerDataRepeaterItem != null)
				{
					return ownerDataRepeaterItem.Controls.Count;
				}
				return 0;
			}

			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir) 
				{
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Previous:
						if (Parent != null)
						{
							// Siblings are found by asking the repeater's accessible object for
							// index minus 1 or plus 1. At either end, that object's GetChild
							// decides what an out-of-range index returns.
							return Parent.GetChild(owningItemIndex - 1);
						}
						return null;
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
						if (Parent != null)
						{
							return Parent.GetChild(owningItemIndex + 1);
						}
						return null;
					case AccessibleNavigation.FirstChild:
						return GetChild(0);
					case AccessibleNavigation.LastChild:
						// With no children this asks for index -1, which GetChild turns into null.
						return GetChild(GetChildCount() - 1);
				}
				return base.Navigate(navdir);
			}

			public override void Select(AccessibleSelection flags)
			{
				// Either taking focus or taking selection makes this row the repeater's current
				// item. Other selection flags are ignored.
				if ((flags & AccessibleSelection.TakeFocus) != AccessibleSelection.None || (flags & AccessibleSelection.TakeSelection) != AccessibleSelection.None)
				{
					if (owningDataRepeater != null)
					{
						owningDataRepeater.CurrentItemIndex = owningItemIndex;
					}
				}
			}
		}
		#endregion

	}

}
