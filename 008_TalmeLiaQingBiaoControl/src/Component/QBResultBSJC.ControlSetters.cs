/*
 * Static adapters that let callers who hold controls, brushes, collections and resources only as
 * object set or read one WinForms or DSkin member at a time. Each helper casts its first argument
 * to a fixed concrete type and then does a single assignment, read, Add or event subscription, so
 * a wrong runtime type throws InvalidCastException and a null target throws NullReferenceException
 * before anything changes. The helpers keep no state and never call one another; the caller links
 * them, passing the result of a getter such as GetControlCollection, GetBaseControlBorders or a
 * grid button getter into the matching setter. Reference-typed values such as Image, Font, string
 * or arrays are cast from object, so a null value passes the cast and reaches the property as is.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QBResultBSJC : DSkinUserControl
    {
        /// <summary>
        /// Casts to the WinForms Control base type, so any control works here; WinForms throws
        /// ArgumentException when a transparent color is given to a control whose style does not
        /// support transparent back colors.
        /// </summary>
        internal static void SetControlBackColor(object control, Color value)
        {
            ((System.Windows.Forms.Control)control).BackColor = value;
        }

        /// <summary>
        /// Needs a DSkinTabControl; a plain WinForms TabControl fails the cast.
        /// </summary>
        internal static void SetTabBitmapCache(object control, bool value)
        {
            ((DSkinTabControl)control).BitmapCache = value;
        }

        /// <summary>
        /// Returns the control's live ControlCollection as object, so anything later added through
        /// AddControlToCollection shows up on the control at once.
        /// </summary>
        internal static object GetControlCollection(object control)
        {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        /// <summary>
        /// Both arguments are cast: collection must be a Control.ControlCollection and child a
        /// Control. In WinForms, adding a child that already has a parent moves it out of its old
        /// parent.
        /// </summary>
        internal static void AddControlToCollection(object collection, object child)
        {
            ((System.Windows.Forms.Control.ControlCollection)collection).Add((System.Windows.Forms.Control)child);
        }

        /// <summary>
        /// Color.Transparent has alpha 0; see SetControlBackColor for controls that reject it.
        /// </summary>
        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        /// <summary>
        /// Each component must lie in 0 to 255: FromArgb(255, 0, 128, 255) gives an opaque color,
        /// while 256 in any argument throws ArgumentException.
        /// </summary>
        internal static Color CreateColorFromArgb(int alpha, int red, int green, int blue)
        {
            return Color.FromArgb(alpha, red, green, blue);
        }

        /// <summary>
        /// value must be exactly a Color[]; a List&lt;Color&gt; or a single Color fails the cast.
        /// The normal and selected color setters below follow the same rule.
        /// </summary>
        internal static void SetTabHoverBackColors(object control, object value)
        {
            ((DSkinTabControl)control).HoverBackColors = (Color[])value;
        }

        /// <summary>
        /// Any Image subclass such as Bitmap passes the cast; the hover and selected image setters
        /// below work the same way.
        /// </summary>
        internal static void SetTabItemBackgroundImage(object control, object value)
        {
            ((DSkinTabControl)control).ItemBackgroundImage = (Image)value;
        }

        internal static void SetTabItemBackgroundImageHover(object control, object value)
        {
            ((DSkinTabControl)control).ItemBackgroundImageHover = (Image)value;
        }

        internal static void SetTabItemBackgroundImageSelected(object control, object value)
        {
            ((DSkinTabControl)control).ItemBackgroundImageSelected = (Image)value;
        }

        /// <summary>
        /// A non-string value throws InvalidCastException; null passes and is assigned.
        /// </summary>
        internal static void SetControlName(object control, object value)
        {
            ((System.Windows.Forms.Control)control).Name = (string)value;
        }

        internal static void SetTabNormalBackColors(object control, object value)
        {
            ((DSkinTabControl)control).NormalBackColors = (Color[])value;
        }

        /// <summary>
        /// ePageImagePosition is passed straight through with no check here.
        /// </summary>
        internal static void SetTabPageImagePosition(object control, ePageImagePosition value)
        {
            ((DSkinTabControl)control).PageImagePosition = value;
        }

        internal static void SetTabSelectedBackColors(object control, object value)
        {
            ((DSkinTabControl)control).SelectedBackColors = (Color[])value;
        }

        internal static void SetControlSize(object control, Size value)
        {
            ((System.Windows.Forms.Control)control).Size = value;
        }

        /// <summary>
        /// Casts to the WinForms TabControl rather than DSkinTabControl, so this accepts any
        /// TabControl.
        /// </summary>
        internal static void SetTabSizeMode(object control, TabSizeMode value)
        {
            ((TabControl)control).SizeMode = value;
        }

        internal static void SetControlTabIndex(object control, int value)
        {
            ((System.Windows.Forms.Control)control).TabIndex = value;
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static void SetTabUpdownArrowNormalColor(object control, Color value)
        {
            ((DSkinTabControl)control).UpdownBtnArrowNormalColor = value;
        }

        internal static Color GetGrayColor()
        {
            return Color.Gray;
        }

        internal static void SetTabUpdownArrowPressColor(object control, Color value)
        {
            ((DSkinTabControl)control).UpdownBtnArrowPressColor = value;
        }

        internal static void SetTabUpdownBtnBackColor(object control, Color value)
        {
            ((DSkinTabControl)control).UpdownBtnBackColor = value;
        }

        internal static void SetTabUpdownBtnBorderColor(object control, Color value)
        {
            ((DSkinTabControl)control).UpdownBtnBorderColor = value;
        }

        internal static void SetControlDock(object control, DockStyle value)
        {
            ((System.Windows.Forms.Control)control).Dock = value;
        }

        /// <summary>
        /// Casts to TabPage, while SetTabPageItemImage needs the narrower DSkinTabPage.
        /// </summary>
        internal static void SetTabPageLocation(object control, Point value)
        {
            ((TabPage)control).Location = value;
        }

        internal static void SetTabPageTabIndex(object control, int value)
        {
            ((TabPage)control).TabIndex = value;
        }

        internal static void SetTabPageItemImage(object control, object value)
        {
            ((DSkinTabPage)control).TabItemImage = (Image)value;
        }

        /// <summary>
        /// Cursors.Hand comes back as object; SetBaseControlCursor and SetDuiBaseControlCursor cast
        /// it back to Cursor.
        /// </summary>
        internal static object GetHandCursor()
        {
            return Cursors.Hand;
        }

        /// <summary>
        /// Casts to DSkinBaseControl, which is a different type from the DuiBaseControl used by
        /// SetDuiBaseControlCursor, so pick the helper that matches the control.
        /// </summary>
        internal static void SetBaseControlCursor(object control, object value)
        {
            ((DSkinBaseControl)control).Cursor = (Cursor)value;
        }

        /// <summary>
        /// Returns the generated resource property as object, ready for one of the Image setters.
        /// </summary>
        internal static object GetImportImageResource()
        {
            return Properties.Resources.imgImport;
        }

        internal static void SetPictureBoxImage(object control, object value)
        {
            ((DSkinPictureBox)control).Image = (Image)value;
        }

        /// <summary>
        /// Images takes an Image[]; the exact-array cast rule of SetTabHoverBackColors applies.
        /// </summary>
        internal static void SetPictureBoxImages(object control, object value)
        {
            ((DSkinPictureBox)control).Images = (Image[])value;
        }

        /// <summary>
        /// Each call adds one more subscription, so registering the same handler twice makes it run
        /// twice per click. handler must be a MouseEventHandler delegate.
        /// </summary>
        internal static void AddControlMouseClickHandler(object control, object handler)
        {
            ((System.Windows.Forms.Control)control).MouseClick += (MouseEventHandler)handler;
        }

        internal static void SetTreeItemBackColorHover(object control, Color value)
        {
            ((DSkinTreeView)control).ItemBackColorHover = value;
        }

        internal static void SetTreeItemBorderColorHover(object control, Color value)
        {
            ((DSkinTreeView)control).ItemBorderColorHover = value;
        }

        internal static void SetTreeItemSelectedBackColor(object control, Color value)
        {
            ((DSkinTreeView)control).ItemSelectedBackColor = value;
        }

        internal static void SetTreeItemSelectedBorderColor(object control, Color value)
        {
            ((DSkinTreeView)control).ItemSelectedBorderColor = value;
        }

        /// <summary>
        /// Returns the grid's paging button as object; the Dui setters such as
        /// SetDuiButtonBaseColor cast it to DuiButton or DuiBaseControl and succeed only if it is
        /// of that type.
        /// </summary>
        internal static object GetGridBackPageButton(object control)
        {
            return ((DSkinGridList)control).BackPageButton;
        }

        internal static void SetDuiButtonBaseColor(object control, Color value)
        {
            ((DuiButton)control).BaseColor = value;
        }

        internal static void SetDuiButtonBorderColor(object control, Color value)
        {
            ((DuiButton)control).ButtonBorderColor = value;
        }

        /// <summary>
        /// The DuiBaseControl helpers from here on accept any object whose runtime type is
        /// DuiBaseControl or derives from it.
        /// </summary>
        internal static void SetDuiBaseControlCursor(object control, object value)
        {
            ((DuiBaseControl)control).Cursor = (Cursor)value;
        }

        internal static void SetDuiBaseControlFont(object control, object value)
        {
            ((DuiBaseControl)control).Font = (Font)value;
        }

        internal static void SetDuiButtonHoverColor(object control, Color value)
        {
            ((DuiButton)control).HoverColor = value;
        }

        internal static void SetDuiButtonPureColorEnabled(object control, bool value)
        {
            ((DuiButton)control).IsPureColor = value;
        }

        internal static void SetDuiBaseControlLocation(object control, Point value)
        {
            ((DuiBaseControl)control).Location = value;
        }

        internal static void SetDuiBaseControlName(object control, object value)
        {
            ((DuiBaseControl)control).Name = (string)value;
        }

        internal static void SetDuiButtonPressColor(object control, Color value)
        {
            ((DuiButton)control).PressColor = value;
        }

        /// <summary>
        /// The radius is forwarded unchecked.
        /// </summary>
        internal static void SetDuiButtonRadius(object control, int value)
        {
            ((DuiButton)control).Radius = value;
        }

        internal static void SetDuiBaseControlSize(object control, Size value)
        {
            ((DuiBaseControl)control).Size = value;
        }

        internal static void SetDuiBaseControlText(object control, object value)
        {
            ((DuiBaseControl)control).Text = (string)value;
        }

        /// <summary>
        /// Requires a DuiLabel; ContentAlignment picks both the vertical and the horizontal
        /// placement, for example MiddleCenter.
        /// </summary>
        internal static void SetDuiLabelTextAlign(object control, ContentAlignment value)
        {
            ((DuiLabel)control).TextAlign = value;
        }

        /// <summary>
        /// TextRenderingHint comes from System.Drawing.Text, for example AntiAlias.
        /// </summary>
        internal static void SetDuiLabelTextRenderMode(object control, System.Drawing.Text.TextRenderingHint value)
        {
            ((DuiLabel)control).TextRenderMode = value;
        }

        /// <summary>
        /// Returns the control's Borders as object for SetBordersLeftColor, SetBordersRightColor
        /// and SetBordersTopColor, which cast it back to DSkin.DirectUI.Borders.
        /// </summary>
        internal static object GetBaseControlBorders(object control)
        {
            return ((DSkinBaseControl)control).Borders;
        }

        internal static void SetBordersLeftColor(object borders, Color value)
        {
            ((DSkin.DirectUI.Borders)borders).LeftColor = value;
        }

        internal static void SetBordersRightColor(object borders, Color value)
        {
            ((DSkin.DirectUI.Borders)borders).RightColor = value;
        }

        internal static void SetBordersTopColor(object borders, Color value)
        {
            ((DSkin.DirectUI.Borders)borders).TopColor = value;
        }

        /// <summary>
        /// value must be a DSkinBrush; a System.Drawing brush fails the cast.
        /// </summary>
        internal static void SetGridColumnHeaderBrush(object control, object value)
        {
            ((DSkinGridList)control).ColumnHeaderBrush = (DSkinBrush)value;
        }

        internal static void SetGridColumnHeaderPressBrush(object control, object value)
        {
            ((DSkinGridList)control).ColumnHeaderPressBrush = (DSkinBrush)value;
        }

        /// <summary>
        /// The header height is forwarded without a range check.
        /// </summary>
        internal static void SetGridColumnHeight(object control, int value)
        {
            ((DSkinGridList)control).ColumnHeight = value;
        }

        internal static void SetGridDoubleItemsBackColor(object control, Color value)
        {
            ((DSkinGridList)control).DoubleItemsBackColor = value;
        }

        /// <summary>
        /// Sets EnabledOrder, while SetGridPageEnabled sets EnablePage; the two property names are
        /// spelled differently.
        /// </summary>
        internal static void SetGridOrderEnabled(object control, bool value)
        {
            ((DSkinGridList)control).EnabledOrder = value;
        }

        internal static void SetGridPageEnabled(object control, bool value)
        {
            ((DSkinGridList)control).EnablePage = value;
        }

        /// <summary>
        /// The paging button getters all return their button as object for the Dui setters.
        /// </summary>
        internal static object GetGridFirstPageButton(object control)
        {
            return ((DSkinGridList)control).FirstPageButton;
        }

        internal static void SetControlFont(object control, object value)
        {
            ((System.Windows.Forms.Control)control).Font = (Font)value;
        }

        internal static void SetControlForeColor(object control, Color value)
        {
            ((System.Windows.Forms.Control)control).ForeColor = value;
        }

        internal static object GetGridGoPageButton(object control)
        {
            return ((DSkinGridList)control).GoPageButton;
        }

        internal static void SetGridLineColor(object control, Color value)
        {
            ((DSkinGridList)control).GridLineColor = value;
        }

        internal static void SetGridHeaderFont(object control, object value)
        {
            ((DSkinGridList)control).HeaderFont = (Font)value;
        }

        internal static void SetGridHeaderForeColor(object control, Color value)
        {
            ((DSkinGridList)control).HeaderForeColor = value;
        }

        /// <summary>
        /// HScrollBar comes back as object; the SetDuiScrollBar helpers cast it to DuiScrollBar.
        /// </summary>
        internal static object GetGridHorizontalScrollBar(object control)
        {
            return ((DSkinGridList)control).HScrollBar;
        }

        internal static void SetDuiBaseControlAutoSize(object control, bool value)
        {
            ((DuiBaseControl)control).AutoSize = value;
        }

        internal static void SetDuiScrollBarFillet(object control, bool value)
        {
            ((DuiScrollBar)control).Fillet = value;
        }

        internal static void SetDuiScrollBarOrientation(object control, System.Windows.Forms.Orientation value)
        {
            ((DuiScrollBar)control).Orientation = value;
        }

        /// <summary>
        /// ScrollBarPartitionWidth takes a Padding, so each side has its own value.
        /// </summary>
        internal static void SetDuiScrollBarPartitionWidth(object control, Padding value)
        {
            ((DuiScrollBar)control).ScrollBarPartitionWidth = value;
        }

        internal static void SetDuiBaseControlVisible(object control, bool value)
        {
            ((DuiBaseControl)control).Visible = value;
        }

        internal static object GetGridLastPageButton(object control)
        {
            return ((DSkinGridList)control).LastPageButton;
        }

        internal static object GetGridNextPageButton(object control)
        {
            return ((DSkinGridList)control).NextPageButton;
        }

        internal static void SetGridPageSize(object control, int value)
        {
            ((DSkinGridList)control).PageSize = value;
        }

        /// <summary>
        /// value must be a DSkinGridListRow; null passes the cast and is assigned.
        /// </summary>
        internal static void SetGridSelectedItem(object control, object value)
        {
            ((DSkinGridList)control).SelectedItem = (DSkinGridListRow)value;
        }

        internal static void SetDuiBaseControlBitmapCache(object control, bool value)
        {
            ((DuiBaseControl)control).BitmapCache = value;
        }

        internal static void SetDuiScrollBarLargeChange(object control, int value)
        {
            ((DuiScrollBar)control).LargeChange = value;
        }

        internal static void SetDuiBaseControlMargin(object control, Padding value)
        {
            ((DuiBaseControl)control).Margin = value;
        }

        /// <summary>
        /// Maximum, LargeChange and SmallChange are set on their own with no cross-check between
        /// them here.
        /// </summary>
        internal static void SetDuiScrollBarMaximum(object control, int value)
        {
            ((DuiScrollBar)control).Maximum = value;
        }

        internal static void SetDuiScrollBarSmallChange(object control, int value)
        {
            ((DuiScrollBar)control).SmallChange = value;
        }

        /// <summary>
        /// blendColor must be a BlendColor.
        /// </summary>
        internal static void SetBlendColorValue(object blendColor, Color value)
        {
            ((BlendColor)blendColor).Color = value;
        }

        internal static void SetBlendColorPosition(object blendColor, float value)
        {
            ((BlendColor)blendColor).Position = value;
        }

        /// <summary>
        /// collection must be a DSkin.Common.Collection&lt;BlendColor&gt; and items a BlendColor[];
        /// a List of BlendColor fails the cast.
        /// </summary>
        internal static void AddBlendColorRange(object collection, object items)
        {
            ((DSkin.Common.Collection<BlendColor>)collection).AddRange((BlendColor[])items);
        }

        /// <summary>
        /// Each gradient helper casts to DSkinLinearGradientBrush, so another DSkinBrush type
        /// throws InvalidCastException.
        /// </summary>
        internal static void SetGradientGammaCorrection(object brush, bool value)
        {
            ((DSkinLinearGradientBrush)brush).GammaCorrection = value;
        }

        internal static void SetGradientWidth(object brush, int value)
        {
            ((DSkinLinearGradientBrush)brush).Width = value;
        }

        /// <summary>
        /// WrapMode comes from System.Drawing.Drawing2D, for example Tile.
        /// </summary>
        internal static void SetGradientWrapMode(object brush, System.Drawing.Drawing2D.WrapMode value)
        {
            ((DSkinLinearGradientBrush)brush).WrapMode = value;
        }

        internal static object GetBsjcRightImage()
        {
            return Properties.Resources.BSJCRight;
        }

        internal static void SetControlBackgroundImage(object control, object value)
        {
            ((System.Windows.Forms.Control)control).BackgroundImage = (Image)value;
        }

        /// <summary>
        /// Anchor flags combine with |, for example AnchorStyles.Top | AnchorStyles.Right. In
        /// WinForms, Dock and Anchor override each other, so whichever of this and SetControlDock
        /// runs last decides the layout.
        /// </summary>
        internal static void SetControlAnchor(object control, AnchorStyles value)
        {
            ((System.Windows.Forms.Control)control).Anchor = value;
        }

        internal static void SetListBoxScrollBarWidth(object control, int value)
        {
            ((DSkinListBox)control).ScrollBarWidth = value;
        }

        /// <summary>
        /// Casts to DSkinListBox and forwards the double unchecked.
        /// </summary>
        internal static void SetListBoxValue(object control, double value)
        {
            ((DSkinListBox)control).Value = value;
        }

        /// <summary>
        /// ResourceManager.GetObject returns null when no resource has that name, so a missing name
        /// reaches a setter such as SetPanelRightBottomImage as null. A null name throws
        /// ArgumentNullException.
        /// </summary>
        internal static object GetResourceObject(object resourceManager, object name)
        {
            return ((ResourceManager)resourceManager).GetObject((string)name);
        }

        /// <summary>
        /// Requires a DSkinPanel; value must be an Image or null.
        /// </summary>
        internal static void SetPanelRightBottomImage(object control, object value)
        {
            ((DSkinPanel)control).RightBottom = (Image)value;
        }

        internal static void SetControlAutoSize(object control, bool value)
        {
            ((System.Windows.Forms.Control)control).AutoSize = value;
        }

        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        /// <summary>
        /// Needs a ContainerControl, which both UserControl and Form are.
        /// </summary>
        internal static void SetContainerAutoScaleMode(object control, AutoScaleMode value)
        {
            ((ContainerControl)control).AutoScaleMode = value;
        }

        /// <summary>
        /// Returns the same live collection that GetControlCollection returns.
        /// </summary>
        internal static object GetChildControls(object control)
        {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        /// <summary>
        /// Makes the same assignment as SetControlName.
        /// </summary>
        internal static void ApplyControlName(object control, object value)
        {
            ((System.Windows.Forms.Control)control).Name = (string)value;
        }

        /// <summary>
        /// Makes the same assignment as SetControlSize.
        /// </summary>
        internal static void ApplyControlSize(object control, Size value)
        {
            ((System.Windows.Forms.Control)control).Size = value;
        }

        /// <summary>
        /// Load is raised before the control is first shown; each call adds one more subscription.
        /// </summary>
        internal static void AddUserControlLoadHandler(object control, object handler)
        {
            ((UserControl)control).Load += (EventHandler)handler;
        }

        /// <summary>
        /// true runs any pending layout at once, while false leaves it for the next layout pass. It
        /// pairs with a SuspendLayout on the same control, so it belongs after the property calls
        /// it batches.
        /// </summary>
        internal static void ResumeControlLayout2(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// EndInit closes a BeginInit on the same component so that the deferred changes take
        /// effect. An object that does not implement ISupportInitialize fails the cast.
        /// </summary>
        internal static void EndComponentInit(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).EndInit();
        }
    }
}
