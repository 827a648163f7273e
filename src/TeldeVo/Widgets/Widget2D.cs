/*
 * Draws a rectangular overlay panel in screen space over a ViewerControl, and lets the user select
 * it, drag it, and resize it by its edges and corners with the mouse. Its placement is held twice:
 * as a pixel rectangle measured from the viewer's top-left corner, and as fractions of the
 * viewer's size. Update turns one form into the other depending on which was set last, so the
 * panel keeps its relative place when the viewer changes size. Draw leaves the OpenGL viewport and
 * projection set to the panel's own rectangle, so later drawing uses local pixel coordinates. The
 * mouse handlers work as down, move, up: a press decides selection, a move without the left button
 * picks the gesture from where the pointer hovers, and a left-button move applies that gesture.
 */
namespace TeldeVo.Widgets
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Core;
    using TeldeVo.Utilities;

    /// <summary>
    /// Base overlay panel. _extent and _sizeRatio describe the same rectangle in pixels and in
    /// fractions of the viewer, and _calculateExtent says which one Update treats as the source.
    /// Update always sets that flag back to true, so later updates rescale from the fractions.
    /// </summary>
    [Serializable]
    public class Widget2D : VTPObject
    {
        /// <summary>
        /// Numeric values of the OpenGL enumerants with the same names, passed straight to the
        /// native calls.
        /// </summary>
        private const int GL_LINES = 1;
        private const int GL_QUADS = 7;
        private const int GL_LIGHTING = 2896;
        private const int GL_VIEWPORT = 2978;
        private const int GL_MODELVIEW = 5888;
        private const int GL_PROJECTION = 5889;

        /// <summary>
        /// Shared by all instances and only ever increased, so each widget created in the process
        /// gets a larger depth offset than the ones before it.
        /// </summary>
        private static float _depthOffsetCounter;
        /// <summary>
        /// This widget's own copy of the counter at construction time; Draw subtracts it from the
        /// near-plane depth to get Layer.
        /// </summary>
        private float _depthOffset;
        /// <summary>
        /// Pixel rectangle of the panel inside the viewer. X is measured from the left edge and Y
        /// from the top edge, so drawing and hit tests convert it to OpenGL's bottom-up rows with
        /// viewer.Height - Height - Y.
        /// </summary>
        protected RectangleF _extent;
        /// <summary>
        /// Gesture chosen by hovering in OnMouseMove and applied while the left button drags; None
        /// means a drag changes nothing.
        /// </summary>
        protected actionType _action;
        /// <summary>
        /// Half the side of each grip square drawn around a picked panel, and also the pixel
        /// tolerance around edges and corners in the hover tests.
        /// </summary>
        protected int _marksize;
        /// <summary>
        /// The same rectangle as _extent, expressed as fractions of the viewer's width and height;
        /// for example, Width 0.25 means a quarter of the viewer. Save writes this form, and Resize
        /// scales it back into pixels.
        /// </summary>
        protected RectangleF _sizeRatio;
        private double _layer;
        private bool _picked;
        private bool _visible;
        private bool _pickable;
        private LineAttribute _outline;
        private bool _showOutline;
        /// <summary>
        /// Vertical layout value computed in Draw as the panel height minus twice the truncated
        /// outline width, read back through GetMark and lowered by IncreaseMark.
        /// </summary>
        private int _mark;
        /// <summary>
        /// One twentieth of the panel width, computed in Draw and read through GetIndent.
        /// </summary>
        private int _indent;
        /// <summary>
        /// True means the next Update rebuilds the pixel rectangle from _sizeRatio. False means a
        /// pixel setter ran, and the next Update derives _sizeRatio from _extent instead.
        /// </summary>
        private bool _calculateExtent;
        /// <summary>
        /// Smallest size a mouse resize may leave, as a fraction of the viewer: 0.05 of an 800
        /// pixel wide viewer is 40 pixels. It also caps the ratio origin at 1 - _minRatio in Update
        /// and ExtentRatio.
        /// </summary>
        protected float _minRatio;
        /// <summary>
        /// Which edge or corner the current SideExtend or CornerExtend gesture acts on, numbered 1
        /// to 4 as set by the hover tests in OnMouseMove.
        /// </summary>
        protected int _side;

        /// <summary>
        /// Starts with no pixel size and with _calculateExtent set, so the first Update derives the
        /// pixel rectangle from the default ratios below.
        /// </summary>
        public Widget2D()
        {
            // This counter is static, so every new widget pushes it 0.01 further. Each widget keeps
            // its value, and Draw uses that to give each widget a slightly different depth, which
            // keeps overlapping panels from fighting in the depth buffer. The third widget gets 0.03.
            _depthOffsetCounter += 0.01f;
            this._depthOffset = _depthOffsetCounter;
            this._action = actionType.None;
            this._extent = new RectangleF();
            this._sizeRatio = new RectangleF();
            // The default ratios put the panel in the lower-left quarter, because Y is measured
            // from the top. On an 800x600 viewer the first Update gives X 0, Y 450, width 200 and
            // height 150, whose bottom lands on OpenGL row 600 - 150 - 450 = 0.
            this._sizeRatio.X = 0f;
            this._sizeRatio.Y = 0.75f;
            this._sizeRatio.Width = 0.25f;
            this._sizeRatio.Height = 0.25f;
            this._calculateExtent = true;
            // With a tolerance of 5, each grip square is 10 pixels wide and each edge band is 10
            // pixels thick.
            this._marksize = 5;
            this._minRatio = 0.05f;
            // This widget owns the outline object; Copy copies settings into it rather than
            // swapping it for the source's.
            this.Outline = new LineAttribute();
            this._showOutline = false;
            this._mark = 0;
            this._side = 0;
            this._picked = false;
            this._visible = true;
        }

        /// <summary>
        /// Subtracts i from _mark. Draw calls it twice with the truncated outline width, once
        /// before the outline and once after it.
        /// </summary>
        public void IncreaseMark(int i)
        {
            this._mark -= i;
        }

        /// <summary>
        /// Value left by the most recent visible Draw; it stays 0 until the first one.
        /// </summary>
        public int GetMark()
        {
            return this._mark;
        }

        public int GetIndent()
        {
            return this._indent;
        }

        /// <summary>
        /// Pixel size; it stays empty until Update, a pixel setter or SetupViewport gives it one.
        /// </summary>
        public SizeF GetSize()
        {
            return this._extent.Size;
        }

        /// <summary>
        /// Draws nothing when hidden. For a picked panel it first draws, across the whole window, a
        /// silver backing quad and eight grip squares at the corners and edge midpoints. It then
        /// narrows the viewport to the panel and draws the optional outline in local coordinates.
        /// Every visible draw refreshes _mark and _indent.
        /// </summary>
        internal override void Draw(ViewerControl viewer)
        {
            if (this.Visible)
            {
                // Lighting is switched off so the quad and lines appear in the flat colors given
                // to glColor3ub.
                OpenGlNativeMethods.glDisable(GL_LIGHTING);
                // Layer is the depth used for the outline and grips; each widget's different
                // _depthOffset keeps overlapping panels at separate depths.
                this._layer = -viewer.ZNearOrtho - this._depthOffset;
                float lastWidth = this._outline.LastWidth;
                float halfWidth = lastWidth * 0.5f;
                float left = this._extent.X;
                // Converts the top-down Y into OpenGL's bottom-up row. On a 600 pixel tall viewer,
                // a panel with Y 50 and height 150 has bottom 400 and top 550.
                float bottom = (viewer.Height - this._extent.Height) - this._extent.Y;
                float right = this._extent.Width + left;
                float top = this._extent.Height + bottom;
                // Half of each grip square lies beyond the panel edge, so this branch uses the
                // full window and a projection of one unit per pixel instead of the panel's own
                // viewport.
                if (this.Picked)
                {
                    OpenGlNativeMethods.glViewport(0, 0, viewer.Width, viewer.Height);
                    // Depth of the silver backing quad; it uses the positive near distance, while
                    // the grips and outline use Layer.
                    float backingDepth = viewer.ZNearOrtho + this._depthOffset;
                    OpenGlNativeMethods.glMatrixMode(GL_PROJECTION);
                    OpenGlNativeMethods.glLoadIdentity();
                    OpenGlNativeMethods.glOrtho(0.0, viewer.Width, 0.0, viewer.Height, viewer.ZNearOrtho, viewer.ZFarOrtho);
                    OpenGlNativeMethods.glMatrixMode(GL_MODELVIEW);
                    OpenGlNativeMethods.glLoadIdentity();
                    lastWidth = this._outline.LastWidth;
                    halfWidth = lastWidth * 0.5f;
                    left = this._extent.X;
                    bottom = (viewer.Height - this._extent.Height) - this._extent.Y;
                    right = this._extent.Width + left;
                    top = this._extent.Height + bottom;
                    // Fills the whole panel rectangle in silver behind the grips.
                    OpenGlNativeMethods.glColor3ub(Color.Silver.R, Color.Silver.G, Color.Silver.B);
                    OpenGlNativeMethods.glBegin(GL_QUADS);
                    OpenGlNativeMethods.glVertex3f(left, bottom, backingDepth);
                    OpenGlNativeMethods.glVertex3f(right, bottom, backingDepth);
                    OpenGlNativeMethods.glVertex3f(right, top, backingDepth);
                    OpenGlNativeMethods.glVertex3f(left, top, backingDepth);
                    OpenGlNativeMethods.glEnd();
                    // First grip, centered on the bottom-left corner and raised by half the
                    // outline width. Each grip is a square of side 2 * _marksize, drawn as four
                    // separate segments: left, right, top and bottom.
                    float markX = left;
                    float markY = bottom + halfWidth;
                    float markLeft = markX - this._marksize;
                    float markRight = markX + this._marksize;
                    float markBottom = markY - this._marksize;
                    float markTop = markY + this._marksize;
                    OpenGlNativeMethods.glColor3ub(viewer.PickedColor.R, viewer.PickedColor.G, viewer.PickedColor.B);
                    // All eight grips share one GL_LINES batch in the viewer's picked color, so
                    // each pair of vertices is one segment, and the batch ends only after the last
                    // grip.
                    OpenGlNativeMethods.glBegin(GL_LINES);
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    // Bottom-right corner grip, at the same height as the first.
                    markX = right;
                    markY = bottom + halfWidth;
                    markLeft = markX - this._marksize;
                    markRight = markX + this._marksize;
                    markBottom = markY - this._marksize;
                    markTop = markY + this._marksize;
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    // Top-left corner grip, lowered by half the outline width.
                    markX = left;
                    markY = top - halfWidth;
                    markLeft = markX - this._marksize;
                    markRight = markX + this._marksize;
                    markBottom = markY - this._marksize;
                    markTop = markY + this._marksize;
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    // Top-right corner grip.
                    markX = right;
                    markY = top - halfWidth;
                    markLeft = markX - this._marksize;
                    markRight = markX + this._marksize;
                    markBottom = markY - this._marksize;
                    markTop = markY + this._marksize;
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    // Grip at the middle of the left edge, moved right by half the outline width.
                    markX = left + halfWidth;
                    markY = bottom + (this._extent.Height / 2f);
                    markLeft = markX - this._marksize;
                    markRight = markX + this._marksize;
                    markBottom = markY - this._marksize;
                    markTop = markY + this._marksize;
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    // Grip at the middle of the top edge.
                    markX = left + (this._extent.Width / 2f);
                    markY = top - halfWidth;
                    markLeft = markX - this._marksize;
                    markRight = markX + this._marksize;
                    markBottom = markY - this._marksize;
                    markTop = markY + this._marksize;
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    // Grip at the middle of the right edge, moved left by half the outline width.
                    markX = right - halfWidth;
                    markY = bottom + (this._extent.Height / 2f);
                    markLeft = markX - this._marksize;
                    markRight = markX + this._marksize;
                    markBottom = markY - this._marksize;
                    markTop = markY + this._marksize;
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    // Grip at the middle of the bottom edge.
                    markX = left + (this._extent.Width / 2f);
                    markY = bottom + halfWidth;
                    markLeft = markX - this._marksize;
                    markRight = markX + this._marksize;
                    markBottom = markY - this._marksize;
                    markTop = markY + this._marksize;
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markTop, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markLeft, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(markRight, markBottom, (float) this.Layer);
                    OpenGlNativeMethods.glEnd();
                }
                // Order matters: Setup2DTransformation reads back the viewport that SetupViewport
                // just set, so from here coordinates run from 0 to the panel's width and height.
                this.SetupViewport(viewer);
                this.Setup2DTransformation(viewer);
                lastWidth = this._outline.LastWidth;
                halfWidth = lastWidth * 0.5f;
                left = 0f;
                bottom = 0f;
                right = this._extent.Width;
                top = this._extent.Height;
                // _mark starts at the panel height in whole pixels and loses the truncated outline
                // width twice, whether or not the outline is drawn. A height of 200 with an
                // outline width of 1.5 gives 200 - 1 - 1 = 198.
                this._mark = (int) this._extent.Height;
                // Integer truncation: a 310 pixel wide panel gives an indent of 15.
                this._indent = (int) (this._extent.Width / 20f);
                this.IncreaseMark((int) lastWidth);
                // A picked panel always shows its outline, drawn in the picked mode of
                // BeginRendering.
                if (this._showOutline || this._picked)
                {
                    this._outline.BeginRendering(viewer, this._picked);
                    OpenGlNativeMethods.glBegin(GL_LINES);
                    // Each edge line is moved inward by half of LastWidth, the same offset used
                    // for the grips and for _mark.
                    OpenGlNativeMethods.glVertex3f(left, bottom + halfWidth, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(right, bottom + halfWidth, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(left, top - halfWidth, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(right, top - halfWidth, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(left + halfWidth, bottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(left + halfWidth, top, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(right - halfWidth, bottom, (float) this.Layer);
                    OpenGlNativeMethods.glVertex3f(right - halfWidth, top, (float) this.Layer);
                    OpenGlNativeMethods.glEnd();
                    this._outline.EndRendering(viewer);
                }
                this.IncreaseMark((int) lastWidth);
            }
        }

        /// <summary>
        /// Gives a panel that still has zero width and zero height a quarter of the viewer's
        /// viewport. It then points the OpenGL viewport at the panel, using the same top-down to
        /// bottom-up conversion as Draw, truncated to whole pixels.
        /// </summary>
        public virtual void SetupViewport(ViewerControl viewer)
        {
            // Both sides must be zero; a panel with only one zero side keeps it.
            if ((this._extent.Width == 0f) && (this._extent.Height == 0f))
            {
                this._extent.Width = viewer.Viewport.Width / 4f;
                this._extent.Height = viewer.Viewport.Height / 4f;
            }
            OpenGlNativeMethods.glViewport((int) this._extent.X, (int) ((viewer.Height - this._extent.Height) - this._extent.Y), (int) this._extent.Width, (int) this._extent.Height);
        }

        /// <summary>
        /// Builds an orthographic projection the size of the current viewport, with its origin at
        /// the viewport's lower-left corner, and resets the modelview matrix. Drawing after this
        /// call is therefore in local pixels, so the viewport must be set first.
        /// </summary>
        public virtual void Setup2DTransformation(ViewerControl viewer)
        {
            int[] viewport = new int[4];
            // glGetIntegerv fills x, y, width and height; only the width and height at indices 2
            // and 3 are used.
            OpenGlNativeMethods.glGetIntegerv(GL_VIEWPORT, viewport);
            OpenGlNativeMethods.glMatrixMode(GL_PROJECTION);
            OpenGlNativeMethods.glLoadIdentity();
            OpenGlNativeMethods.glOrtho(0.0, viewport[2], 0.0, viewport[3], viewer.ZNearOrtho, viewer.ZFarOrtho);
            OpenGlNativeMethods.glMatrixMode(GL_MODELVIEW);
            OpenGlNativeMethods.glLoadIdentity();
        }

        /// <summary>
        /// Empty here; selection in this class comes from the rectangle test in OnMouseDown.
        /// </summary>
        public virtual void RenderForPicking(ViewerControl viewer, int x, int y, int xSize, int ySize, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Selects the panel when the press falls strictly inside its rectangle and deselects it
        /// otherwise, so a press exactly on the border clears Picked. The mouse Y is flipped to
        /// bottom-up rows, to compare with the same bottom and top values Draw uses.
        /// </summary>
        public virtual void OnMouseDown(MouseEventArgs e, ViewerControl viewer)
        {
            this.Picked = false;
            if (e.X > this._extent.X)
            {
                if (e.X < (this._extent.X + this._extent.Width))
                {
                    // Example: with viewer height 600, panel Y 50 and height 150, the flipped Y
                    // must lie between 400 and 550, which is a mouse Y between 50 and 200.
                    if ((viewer.Height - e.Y) > ((viewer.Height - this._extent.Height) - this._extent.Y))
                    {
                        if ((viewer.Height - e.Y) < (((viewer.Height - this._extent.Height) - this._extent.Y) + this._extent.Height))
                        {
                            this.Picked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only a picked panel reacts. With the left button held, it applies the current gesture
        /// using the offset from start and then recomputes the ratios. With any other button state,
        /// it reruns the hover tests to choose the gesture and cursor for the next drag.
        /// </summary>
        public virtual void OnMouseMove(Point start, MouseEventArgs e, ViewerControl viewer)
        {
            if (this.Picked)
            {
                // With no gesture, viewer.unselectAll is called; otherwise the viewer's
                // manipulation mode is set to its None value.
                if (this._action == actionType.None)
                {
                    viewer.unselectAll();
                }
                else
                {
                    viewer.Manipulate(ViewerControl.actionType.None);
                }
                // Candidate values start from the current rectangle. Each check below either
                // adjusts them or puts back the current value, so a rejected change leaves that
                // side where it was.
                float x = this._extent.X;
                float y = this._extent.Y;
                float width = this._extent.Width;
                float height = this._extent.Height;
                switch (e.Button)
                {
                    case MouseButtons.Left:
                        switch (this._action)
                        {
                            // Moves by the drag offset from start. Negative positions clamp to 0,
                            // but a move past the right or bottom border keeps the old coordinate.
                            // With viewer width 800, X 600, width 150 and offset +100, the new
                            // right edge would be 850 > 800, so X stays 600.
                            case actionType.Move:
                                x = this._extent.X + (e.X - start.X);
                                y = this._extent.Y + (e.Y - start.Y);
                                if (x < 0f)
                                {
                                    x = 0f;
                                }
                                if (y < 0f)
                                {
                                    y = 0f;
                                }
                                if ((x + this._extent.Width) > viewer.Width)
                                {
                                    x = this._extent.X;
                                }
                                if ((y + this._extent.Height) > viewer.Height)
                                {
                                    y = this._extent.Y;
                                }
                                break;

                            // Edge drags: side 1 is the left edge, 2 the right, 3 the top and 4
                            // the bottom, as chosen by the hover tests.
                            case actionType.SideExtend:
                                switch (this._side)
                                {
                                    // Left edge: the offset moves X and shrinks the width by the
                                    // same amount, keeping the right edge fixed. X 100, width 200
                                    // and offset +30 give X 130 and width 170.
                                    case 1:
                                        x = this._extent.X + (e.X - start.X);
                                        width = this._extent.Width - (e.X - start.X);
                                        if (x < 0f)
                                        {
                                            x = 0f;
                                            // Clamped at the viewer's left border, with the width
                                            // grown so the right edge stays where it was.
                                            width = this._extent.Width + this._extent.X;
                                        }
                                        // A result that is too narrow undoes the whole horizontal
                                        // change; on an 800 pixel viewer with _minRatio 0.05 the
                                        // limit is 40 pixels.
                                        if (width < (viewer.Width * this._minRatio))
                                        {
                                            x = this._extent.X;
                                            width = this._extent.Width;
                                        }
                                        break;

                                    // Right edge: only the width changes, and it may not fall
                                    // below the minimum or pass the viewer's right border.
                                    case 2:
                                        width = this._extent.Width + (e.X - start.X);
                                        if (width < (viewer.Width * this._minRatio))
                                        {
                                            width = this._extent.Width;
                                        }
                                        if ((this._extent.X + width) > viewer.Width)
                                        {
                                            width = this._extent.Width;
                                        }
                                        break;

                                    // Top edge: Y moves and the height changes by the opposite
                                    // amount. If Y would go negative, it is set to 0 and the
                                    // height keeps its current value.
                                    case 3:
                                        y = this._extent.Y + (e.Y - start.Y);
                                        height = this._extent.Height - (e.Y - start.Y);
                                        if (y < 0f)
                                        {
                                            y = 0f;
                                            height = this._extent.Height;
                                        }
                                        if (height < (viewer.Height * this._minRatio))
                                        {
                                            y = this._extent.Y;
                                            height = this._extent.Height;
                                        }
                                        break;

                                    case 4:
                                        // Bottom edge: only the height changes, kept above the
                                        // minimum and inside the viewer's bottom border.
                                        height = this._extent.Height + (e.Y - start.Y);
                                        if (height < (viewer.Height * this._minRatio))
                                        {
                                            height = this._extent.Height;
                                        }
                                        if ((this._extent.Y + height) > viewer.Height)
                                        {
                                            height = this._extent.Height;
                                        }
                                        break;
                                }
                                break;

                            // Corner drags combine the edge rules: 1 is bottom-left, 2 top-left, 3
                            // top-right and 4 bottom-right, matching the cursors set by the hover
                            // tests. Width and height are checked separately, so one axis can be
                            // rejected while the other still applies.
                            case actionType.CornerExtend:
                                switch (this._side)
                                {
                                    // Bottom-left: the left-edge rule for X and width, and the
                                    // bottom-edge rule for height.
                                    case 1:
                                        x = this._extent.X + (e.X - start.X);
                                        width = this._extent.Width - (e.X - start.X);
                                        height = this._extent.Height + (e.Y - start.Y);
                                        if (x < 0f)
                                        {
                                            x = 0f;
                                            width = this._extent.Width + this._extent.X;
                                        }
                                        if (width < (viewer.Width * this._minRatio))
                                        {
                                            x = this._extent.X;
                                            width = this._extent.Width;
                                        }
                                        if (height < (viewer.Height * this._minRatio))
                                        {
                                            height = this._extent.Height;
                                        }
                                        if ((this._extent.Y + height) > viewer.Height)
                                        {
                                            height = this._extent.Height;
                                        }
                                        break;

                                    // Top-left: the left-edge rule for X and width, plus the
                                    // top-edge rule for Y and height.
                                    case 2:
                                        x = this._extent.X + (e.X - start.X);
                                        width = this._extent.Width - (e.X - start.X);
                                        y = this._extent.Y + (e.Y - start.Y);
                                        height = this._extent.Height - (e.Y - start.Y);
                                        if (x < 0f)
                                        {
                                            x = 0f;
                                            width = this._extent.Width + this._extent.X;
                                        }
                                        if (width < (viewer.Width * this._minRatio))
                                        {
                                            x = this._extent.X;
                                            width = this._extent.Width;
                                        }
                                        if (y < 0f)
                                        {
                                            y = 0f;
                                            height = this._extent.Height;
                                        }
                                        if (height < (viewer.Height * this._minRatio))
                                        {
                                            y = this._extent.Y;
                                            height = this._extent.Height;
                                        }
                                        break;

                                    // Top-right: the right-edge rule for width, plus the top-edge
                                    // rule for Y and height.
                                    case 3:
                                        width = this._extent.Width + (e.X - start.X);
                                        y = this._extent.Y + (e.Y - start.Y);
                                        height = this._extent.Height - (e.Y - start.Y);
                                        if (width < (viewer.Width * this._minRatio))
                                        {
                                            width = this._extent.Width;
                                        }
                                        if ((this._extent.X + width) > viewer.Width)
                                        {
                                            width = this._extent.Width;
                                        }
                                        if (y < 0f)
                                        {
                                            y = 0f;
                                            height = this._extent.Height;
                                        }
                                        if (height < (viewer.Height * this._minRatio))
                                        {
                                            y = this._extent.Y;
                                            height = this._extent.Height;
                                        }
                                        break;

                                    // Bottom-right: only width and height grow, each kept above
                                    // the minimum and inside the viewer.
                                    case 4:
                                        width = this._extent.Width + (e.X - start.X);
                                        height = this._extent.Height + (e.Y - start.Y);
                                        if (width < (viewer.Width * this._minRatio))
                                        {
                                            width = this._extent.Width;
                                        }
                                        if ((this._extent.X + width) > viewer.Width)
                                        {
                                            width = this._extent.Width;
                                        }
                                        if (height < (viewer.Height * this._minRatio))
                                        {
                                            height = this._extent.Height;
                                        }
                                        if ((this._extent.Y + height) > viewer.Height)
                                        {
                                            height = this._extent.Height;
                                        }
                                        break;
                                }
                                break;
                        }
                        // The rectangle is written back even when _action is None, which leaves it
                        // unchanged.
                        this._extent.X = x;
                        this._extent.Y = y;
                        this._extent.Width = width;
                        this._extent.Height = height;
                        // Keeps the ratios in step with the new pixels, so a later Resize
                        // reproduces this placement; X 200 on an 800 pixel viewer stores 0.25.
                        this._sizeRatio.X = this._extent.X / viewer.Width;
                        this._sizeRatio.Y = this._extent.Y / viewer.Height;
                        this._sizeRatio.Width = this._extent.Width / viewer.Width;
                        this._sizeRatio.Height = this._extent.Height / viewer.Height;
                        break;

                    // Hover mode: the tests below run in a fixed order and each match overwrites
                    // the one before, so corners win over edges and edges over the move area.
                    // Every test uses _marksize as its tolerance and compares the flipped mouse Y
                    // against the panel's bottom and top rows.
                    default:
                        viewer.Cursor = Cursors.Arrow;
                        this._action = actionType.None;
                        // Move area: the interior with the hand cursor, trimmed by _marksize at
                        // the top, bottom and right.
                        if (e.X > (this._extent.X - this._marksize))
                        {
                            if (e.X < ((this._extent.X + this._extent.Width) - this._marksize))
                            {
                                if (((viewer.Height - e.Y) > (((viewer.Height - this._extent.Height) - this._extent.Y) + this._marksize)) && ((viewer.Height - e.Y) < ((((viewer.Height - this._extent.Height) - this._extent.Y) + this._extent.Height) - this._marksize)))
                                {
                                    this._action = actionType.Move;
                                    viewer.Cursor = Cursors.Hand;
                                }
                            }
                        }
                        // Left edge band, a strip of _marksize either side of the left edge that
                        // stops short of the corner zones.
                        if (e.X > (this._extent.X - this._marksize))
                        {
                            if (e.X < (this._extent.X + this._marksize))
                            {
                                if (((viewer.Height - e.Y) > (((viewer.Height - this._extent.Height) - this._extent.Y) + this._marksize)) && ((viewer.Height - e.Y) < ((((viewer.Height - this._extent.Height) - this._extent.Y) + this._extent.Height) - this._marksize)))
                                {
                                    this._action = actionType.SideExtend;
                                    viewer.Cursor = Cursors.VSplit;
                                    this._side = 1;
                                }
                            }
                        }
                        // Right edge band, over the full height plus the tolerance; the corner
                        // tests below take over its ends.
                        if (e.X > ((this._extent.X + this._extent.Width) - this._marksize))
                        {
                            if (e.X < ((this._extent.X + this._extent.Width) + this._marksize))
                            {
                                if (((viewer.Height - e.Y) > (((viewer.Height - this._extent.Height) - this._extent.Y) - this._marksize)) && ((viewer.Height - e.Y) < ((((viewer.Height - this._extent.Height) - this._extent.Y) + this._extent.Height) + this._marksize)))
                                {
                                    this._action = actionType.SideExtend;
                                    viewer.Cursor = Cursors.VSplit;
                                    this._side = 2;
                                }
                            }
                        }
                        // Top edge band, near the top row in bottom-up terms, which is the screen
                        // row at extent Y.
                        if (e.X > (this._extent.X + this._marksize))
                        {
                            if (e.X < ((this._extent.X + this._extent.Width) - this._marksize))
                            {
                                if (((viewer.Height - e.Y) > ((((viewer.Height - this._extent.Height) - this._extent.Y) + this._extent.Height) - this._marksize)) && ((viewer.Height - e.Y) < ((((viewer.Height - this._extent.Height) - this._extent.Y) + this._extent.Height) + this._marksize)))
                                {
                                    this._action = actionType.SideExtend;
                                    viewer.Cursor = Cursors.HSplit;
                                    this._side = 3;
                                }
                            }
                        }
                        // Bottom edge band, near the panel's bottom row.
                        if (e.X > (this._extent.X + this._marksize))
                        {
                            if (e.X < ((this._extent.X + this._extent.Width) - this._marksize))
                            {
                                if (((viewer.Height - e.Y) > (((viewer.Height - this._extent.Height) - this._extent.Y) - this._marksize)) && ((viewer.Height - e.Y) < (((viewer.Height - this._extent.Height) - this._extent.Y) + this._marksize)))
                                {
                                    this._action = actionType.SideExtend;
                                    viewer.Cursor = Cursors.HSplit;
                                    this._side = 4;
                                }
                            }
                        }
                        // Bottom-left corner zone, a square of side 2 * _marksize around the
                        // corner.
                        if (e.X > (this._extent.X - this._marksize))
                        {
                            if (e.X < (this._extent.X + this._marksize))
                            {
                                if (((viewer.Height - e.Y) < (((viewer.Height - this._extent.Height) - this._extent.Y) + this._marksize)) && ((viewer.Height - e.Y) > (((viewer.Height - this._extent.Height) - this._extent.Y) - this._marksize)))
                                {
                                    this._action = actionType.CornerExtend;
                                    viewer.Cursor = Cursors.SizeNESW;
                                    this._side = 1;
                                }
                            }
                        }
                        // Top-left corner zone.
                        if (e.X > (this._extent.X - this._marksize))
                        {
                            if (e.X < (this._extent.X + this._marksize))
                            {
                                if (((viewer.Height - e.Y) > ((((viewer.Height - this._extent.Height) - this._extent.Y) + this._extent.Height) - this._marksize)) && ((viewer.Height - e.Y) < ((((viewer.Height - this._extent.Height) - this._extent.Y) + this._extent.Height) + this._marksize)))
                                {
                                    this._action = actionType.CornerExtend;
                                    viewer.Cursor = Cursors.SizeNWSE;
                                    this._side = 2;
                                }
                            }
                        }
                        // Top-right corner zone.
                        if (e.X > ((this._extent.X + this._extent.Width) - this._marksize))
                        {
                            if (e.X < ((this._extent.X + this._extent.Width) + this._marksize))
                            {
                                if (((viewer.Height - e.Y) > ((((viewer.Height - this._extent.Height) - this._extent.Y) + this._extent.Height) - this._marksize)) && ((viewer.Height - e.Y) < ((((viewer.Height - this._extent.Height) - this._extent.Y) + this._extent.Height) + this._marksize)))
                                {
                                    this._action = actionType.CornerExtend;
                                    viewer.Cursor = Cursors.SizeNESW;
                                    this._side = 3;
                                }
                            }
                        }
                        // Bottom-right corner zone.
                        if (e.X > ((this._extent.X + this._extent.Width) - this._marksize))
                        {
                            if (e.X < ((this._extent.X + this._extent.Width) + this._marksize))
                            {
                                if (((viewer.Height - e.Y) > (((viewer.Height - this._extent.Height) - this._extent.Y) - this._marksize)) && ((viewer.Height - e.Y) < (((viewer.Height - this._extent.Height) - this._extent.Y) + this._marksize)))
                                {
                                    this._action = actionType.CornerExtend;
                                    viewer.Cursor = Cursors.SizeNWSE;
                                    this._side = 4;
                                }
                            }
                        }
                        // Any match sets Picked through its setter, which also forces Visible on.
                        if (this._action != actionType.None)
                        {
                            this.Picked = true;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Ends the gesture, so the next move without a button runs the hover tests again before
        /// another drag can change the rectangle.
        /// </summary>
        public virtual void OnMouseUp(MouseEventArgs e, ViewerControl viewer)
        {
            this._action = actionType.None;
        }

        /// <summary>
        /// Rebuilds the pixel rectangle from the ratios for a viewer of the given size. Values are
        /// truncated to whole pixels, the origin is clamped at 0, and the size is trimmed so the
        /// panel ends at the viewer's right and bottom borders. For width 1000 with ratio X 0.8 and
        /// ratio width 0.25, X is 800 and the width 250 would end at 1050, so the width becomes
        /// 200.
        /// </summary>
        public virtual void Resize(float width, float height)
        {
            // A zero ratio width or height skips the whole rebuild and keeps the current pixels.
            if ((this._sizeRatio.Width != 0f) && (this._sizeRatio.Height != 0f))
            {
                int newWidth = (int) (width * this._sizeRatio.Width);
                int newX = (int) (width * this._sizeRatio.X);
                int newHeight = (int) (height * this._sizeRatio.Height);
                int newY = (int) (height * this._sizeRatio.Y);
                if (newX < 0)
                {
                    newX = 0;
                }
                if (newY < 0)
                {
                    newY = 0;
                }
                if ((newX + newWidth) > width)
                {
                    newWidth = ((int) width) - newX;
                }
                if ((newY + newHeight) > height)
                {
                    newHeight = ((int) height) - newY;
                }
                this._extent.X = newX;
                this._extent.Y = newY;
                this._extent.Width = newWidth;
                this._extent.Height = newHeight;
            }
        }

        /// <summary>
        /// Settles the two forms of the placement after a change. If the ratios are the source, the
        /// pixels are rebuilt; if a pixel setter ran, the ratios are derived from the pixels, and a
        /// panel reaching past the right or bottom border is shrunk to fit. The flag then returns
        /// to true, so the next Update scales from the ratios.
        /// </summary>
        public override void Update(ViewerControl viewer)
        {
            base.Update(viewer);
            if (this._calculateExtent)
            {
                this.Resize(viewer.Width, viewer.Height);
            }
            else
            {
                // Origin ratios are capped at 1 - _minRatio and size ratios at 1.
                this._sizeRatio.X = Math.Min(1f - this._minRatio, this._extent.X / viewer.Width);
                this._sizeRatio.Y = Math.Min(1f - this._minRatio, this._extent.Y / viewer.Height);
                this._sizeRatio.Width = Math.Min(1f, this._extent.Width / viewer.Width);
                this._sizeRatio.Height = Math.Min(1f, this._extent.Height / viewer.Height);
                // Example: viewer width 800, X 700 and width 200 give ratios 0.875 and 0.25. Their
                // sum of 1.125 exceeds 1, so the width ratio becomes 0.125 and the pixel width
                // 100.
                if ((this._sizeRatio.Width + this._sizeRatio.X) > 1f)
                {
                    this._sizeRatio.Width = 1f - this._sizeRatio.X;
                    this._extent.Width = this._sizeRatio.Width * viewer.Width;
                }
                if ((this._sizeRatio.Height + this._sizeRatio.Y) > 1f)
                {
                    this._sizeRatio.Height = 1f - this._sizeRatio.Y;
                    this._extent.Height = this._sizeRatio.Height * viewer.Height;
                }
            }
            this._calculateExtent = true;
        }

        public override void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// Copies the placement as ratios through ExtentRatio, so the pixel rectangle is rebuilt on
        /// the next Update. The outline's settings go into this widget's own LineAttribute. The
        /// flags are set through their fields, bypassing the Picked and Visible setters. A source
        /// that is not a Widget2D makes the casts throw InvalidCastException.
        /// </summary>
        public override void Copy(VTPObject source)
        {
            base.Copy(source);
            this.ExtentRatio = ((Widget2D) source).ExtentRatio;
            this._outline.Copy(((Widget2D) source).Outline);
            this._picked = ((Widget2D) source).Picked;
            this._pickable = ((Widget2D) source).Pickable;
            this._visible = ((Widget2D) source).Visible;
        }

        /// <summary>
        /// The clone's outline is the separate object created by its constructor, filled by Copy.
        /// </summary>
        public override VTPObject Clone()
        {
            Widget2D clone = new Widget2D();
            clone.Copy(this);
            return clone;
        }

        /// <summary>
        /// After the base data, writes the four ratio floats in X, Y, width, height order, then the
        /// outline, then Picked, Pickable and Visible. Restore must read them in exactly this
        /// order. Pixel positions are not written.
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            bw.Write(this._sizeRatio.X);
            bw.Write(this._sizeRatio.Y);
            bw.Write(this._sizeRatio.Width);
            bw.Write(this._sizeRatio.Height);
            this._outline.Save(bw);
            bw.Write(this.Picked);
            bw.Write(this.Pickable);
            bw.Write(this.Visible);
        }

        /// <summary>
        /// Reads the fields in the order Save wrote them. The ratios are set directly, so the
        /// pixels follow at the next Update while _calculateExtent is true, as it is after
        /// construction and after every Update.
        /// </summary>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            this._sizeRatio.X = br.ReadSingle();
            this._sizeRatio.Y = br.ReadSingle();
            this._sizeRatio.Width = br.ReadSingle();
            this._sizeRatio.Height = br.ReadSingle();
            this._outline.Restore(br);
            // Picked goes through its setter, so a true value also makes the panel visible before
            // Visible itself is read.
            this.Picked = br.ReadBoolean();
            this.Pickable = br.ReadBoolean();
            // Read last: a false value always leaves Picked false, because the Visible setter
            // clears it whenever visibility changes to false.
            this.Visible = br.ReadBoolean();
        }

        /// <summary>
        /// Placement as fractions of the viewer. The setter caps the origin at 1 - _minRatio and
        /// the size at 1 with no lower bound, marks the ratios as the source for the next Update,
        /// and requests one.
        /// </summary>
        [Browsable(false)]
        public RectangleF ExtentRatio
        {
            get
            {
                return this._sizeRatio;
            }
            set
            {
                this._sizeRatio.X = Math.Min(1f - this._minRatio, value.X);
                this._sizeRatio.Y = Math.Min(1f - this._minRatio, value.Y);
                this._sizeRatio.Width = Math.Min(1f, value.Width);
                this._sizeRatio.Height = Math.Min(1f, value.Height);
                this._calculateExtent = true;
                this.UpdateRequired = true;
            }
        }

        /// <summary>
        /// Placement in pixels. The setter raises a negative X or Y to 0, stores the rest as given,
        /// and makes the next Update derive the ratios from this rectangle.
        /// </summary>
        [Browsable(false)]
        public RectangleF Extent
        {
            get
            {
                return this._extent;
            }
            set
            {
                if (value.X < 0f)
                {
                    value.X = 0f;
                }
                if (value.Y < 0f)
                {
                    value.Y = 0f;
                }
                this._extent = value;
                this._calculateExtent = false;
                this.UpdateRequired = true;
            }
        }

        /// <summary>
        /// Left edge in pixels from the viewer's left. Negative values become 0, and the pixels
        /// become the source for the next Update.
        /// </summary>
        [Category("Loaction"), Description("The distance between left edge of current widget2D and left edge of parent control")]
        public int Left
        {
            get
            {
                return (int) this._extent.X;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                this._extent.X = value;
                this._calculateExtent = false;
                this.UpdateRequired = true;
            }
        }

        /// <summary>
        /// Top edge in pixels from the viewer's top, clamped at 0 in the same way.
        /// </summary>
        [Category("Loaction"), Description("The distance between top edge of current widget2D and top edge of parent control")]
        public int Top
        {
            get
            {
                return (int) this._extent.Y;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                this._extent.Y = value;
                this._calculateExtent = false;
                this.UpdateRequired = true;
            }
        }

        /// <summary>
        /// Width in pixels. The setter stores any value and makes the pixels the source for the
        /// next Update.
        /// </summary>
        [Category("Size"), Description("The width of current widget2D")]
        public int Width
        {
            get
            {
                return (int) this._extent.Width;
            }
            set
            {
                this._extent.Width = value;
                this._calculateExtent = false;
                this.UpdateRequired = true;
            }
        }

        /// <summary>
        /// Declared as float, but the getter truncates to whole pixels: a height of 150.7 reads
        /// back as 150.
        /// </summary>
        [Category("Size"), Description("The width of current widget2D")]
        public float Height
        {
            get
            {
                return (int) this._extent.Height;
            }
            set
            {
                this._extent.Height = value;
                this._calculateExtent = false;
                this.UpdateRequired = true;
            }
        }

        /// <summary>
        /// Hiding the panel also unpicks it and drops any gesture, so mouse moves stop changing it
        /// until it is picked again.
        /// </summary>
        [Description("A value that determines whether current instance is shown or not"), Category("Show/Hide")]
        public bool Visible
        {
            get
            {
                return this._visible;
            }
            set
            {
                if (this._visible != value)
                {
                    this._visible = value;
                    if (!this._visible)
                    {
                        this.Picked = false;
                        this._action = actionType.None;
                    }
                }
            }
        }

        [Description("A value that determines whether outline is shown or not"), Category("Show/Hide")]
        public bool ShowOutline
        {
            get
            {
                return this._showOutline;
            }
            set
            {
                this._showOutline = value;
            }
        }

        /// <summary>
        /// Virtual. Setting it true also forces Visible on, while setting it false leaves
        /// visibility alone; OnMouseMove acts only while this is true.
        /// </summary>
        [Browsable(false)]
        public virtual bool Picked
        {
            get
            {
                return this._picked;
            }
            set
            {
                this._picked = value;
                if (this.Picked)
                {
                    this.Visible = true;
                }
            }
        }

        /// <summary>
        /// Saved, restored and copied together with Picked and Visible.
        /// </summary>
        public bool Pickable
        {
            get
            {
                return this._pickable;
            }
            set
            {
                this._pickable = value;
            }
        }

        /// <summary>
        /// The setter replaces the object reference, whereas Copy copies settings into the existing
        /// object.
        /// </summary>
        [Description("Attribute of outline")]
        public LineAttribute Outline
        {
            get
            {
                return this._outline;
            }
            set
            {
                this._outline = value;
            }
        }

        /// <summary>
        /// Depth used for the outline and grips. Draw overwrites it on every visible draw, so a
        /// value set from outside lasts only until then.
        /// </summary>
        [Browsable(false)]
        public virtual double Layer
        {
            get
            {
                return this._layer;
            }
            set
            {
                this._layer = value;
            }
        }

        /// <summary>
        /// Kinds of pointer gesture stored in _action.
        /// </summary>
        public enum actionType
        {
            None,
            Move,
            VScroll,
            SideExtend,
            CornerExtend
        }
    }
}
