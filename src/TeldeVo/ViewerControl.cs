using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Core;
using Infralution.Licensing;
using TeldeVo.Entities;
using TeldeVo.Geometry;
using TeldeVo.Utilities;
using TeldeVo.Widgets;

namespace TeldeVo
{
	///	<summary>
	///	Control that shows entities and widgets through OpenGL. The host fills Entities, Widgets3D and
	///	Widgets2D; every paint draws the entities, then the 3D widgets, then the 2D widgets as an overlay.
	///	A drag turns, pans or zooms the view (see Manipulate); a click selects the entity under the cursor.
	///	</summary>
	[LicenseProvider( typeof( EncryptedLicenseProvider ) )]
	public class ViewerControl : UserControl
	{
		///	<summary>
		///	What a drag on the view does.
		///	</summary>
		public enum actionType
		{
			None,
			Rotate,
			Pan,
			Zoom
		}

		///	<summary>
		///	Receives trace lines of the context creation when set; may be null.
		///	</summary>
		public static TextWriter Log;

		/// <summary>
		/// Vertical field of view, in degrees, at zoom 1.
		/// </summary>
		private const float FieldOfView = 30.0f;

		/// <summary>
		/// A press and release closer than this many pixels is a click, not a drag.
		/// </summary>
		private const int ClickTolerance = 3;

		private static bool _initialized;

		private readonly List<Entity> _entities = new List<Entity>();
		private readonly List<Widget3D> _widgets3D = new List<Widget3D>();
		private readonly List<Widget2D> _widgets2D = new List<Widget2D>();

		/// <summary>
		/// Entities whose Initialize has run on the current context.
		/// </summary>
		private readonly HashSet<Entity> _initializedEntities = new HashSet<Entity>();

		private RenderContext _context;
		private Rectangle _viewport;

		// Camera: a rotation, a pan in eye units and a zoom, around the centre of the entities' extent.
		private readonly Arcball _rotation = new Arcball();
		private float _panX;
		private float _panY;
		private float _zoom = 1.0f;
		private Vector _sceneCenter = new Vector( 0.0f, 0.0f, 0.0f );
		private float _sceneRadius = 1.0f;
		private float _distance;

		// Mouse state.
		private actionType _action = actionType.Rotate;
		private actionType _actionAtMouseDown;
		private Point _mouseDownPoint;
		private Point _lastMouse;
		private bool _mouseDown;
		private Widget2D _activeWidget2D;
		private Widget3D _activeWidget3D;

		///	<summary>
		///	Creates an empty viewer; its OpenGL context is made with its window handle.
		///	</summary>
		public ViewerControl()
		{
			// OpenGL paints the whole client area, so Windows Forms paints nothing of it.
			SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.Opaque, true );
			SetStyle( ControlStyles.OptimizedDoubleBuffer | ControlStyles.DoubleBuffer, false );
			BackColor = Color.White;
			_distance = DistanceFor( _sceneRadius );
		}

		#region Licence and initialisation

		///	<summary>
		///	Checks the product's licence; throws LicenseException when there is no valid licence.
		///	</summary>
		public static void CheckLicense()
		{
			LicenseManager.Validate( typeof( ViewerControl ) );
		}

		///	<summary>
		///	Sets up the embedded-assembly loader once; import and export call it first.
		///	</summary>
		public static void EnsureInitialized()
		{
			if ( !_initialized )
			{
				RuntimeHelpers.RunClassConstructor( typeof( EmbeddedAssemblyLoader ).TypeHandle );
				_initialized = true;
			}
		}

		///	<summary>
		///	True when the OpenGL context offers buffer objects (their entry points were found).
		///	</summary>
		public static bool UsingVBO()
		{
			return OpenGlNativeMethods.ExtensionState == 1;
		}

		///	<summary>
		///	Makes the viewer's OpenGL context current.
		///	</summary>
		///	<returns>false when the viewer has no usable context yet</returns>
		public bool Initialize()
		{
			if ( _context == null || _context.GlContext == 0 )
			{
				return false;
			}
			MakeCurrent();
			return true;
		}

		///	<summary>
		///	Makes the viewer's OpenGL context current on this thread.
		///	</summary>
		public void MakeCurrent()
		{
			if ( _context != null )
			{
				_context.Activate();
			}
		}

		///	<summary>
		///	Builds the OpenGL context on the new window and sets the state that stays for its life.
		///	</summary>
		protected override void OnHandleCreated( EventArgs e )
		{
			base.OnHandleCreated( e );

			_context = new RenderContext( this, 32, 24, 8 );
			_initializedEntities.Clear();
			_viewport = new Rectangle( 0, 0, ClientSize.Width, ClientSize.Height );
			if ( !Initialize() )
			{
				return;
			}

			OpenGlNativeMethods.glEnable( OpenGlNativeMethods.GL_DEPTH_TEST );
			OpenGlNativeMethods.glDepthFunc( OpenGlNativeMethods.GL_LEQUAL );
			OpenGlNativeMethods.glShadeModel( OpenGlNativeMethods.GL_SMOOTH );
			OpenGlNativeMethods.glBlendFunc( OpenGlNativeMethods.GL_SRC_ALPHA, OpenGlNativeMethods.GL_ONE_MINUS_SRC_ALPHA );
			// Lighting stays off until an attribute or widget enables it; the head light and the
			// colour material let glColor set the lit colour then.
			OpenGlNativeMethods.glEnable( OpenGlNativeMethods.GL_LIGHT0 );
			OpenGlNativeMethods.glLightModeli( OpenGlNativeMethods.GL_LIGHT_MODEL_TWO_SIDE, OpenGlNativeMethods.GL_TRUE );
			OpenGlNativeMethods.glColorMaterial( OpenGlNativeMethods.GL_FRONT_AND_BACK, OpenGlNativeMethods.GL_AMBIENT_AND_DIFFUSE );
			OpenGlNativeMethods.glEnable( OpenGlNativeMethods.GL_COLOR_MATERIAL );
		}

		///	<summary>
		///	Deletes the OpenGL context with the window it was made on.
		///	</summary>
		protected override void OnHandleDestroyed( EventArgs e )
		{
			if ( _context != null )
			{
				_context.Dispose();
				_context = null;
			}
			_initializedEntities.Clear();
			base.OnHandleDestroyed( e );
		}

		#endregion

		#region Painting

		///	<summary>
		///	OpenGL clears the background itself.
		///	</summary>
		protected override void OnPaintBackground( PaintEventArgs e )
		{
		}

		///	<summary>
		///	Draws the entities, the 3D widgets and the 2D widgets, then shows the frame.
		///	</summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			if ( !Initialize() || ClientSize.Width <= 0 || ClientSize.Height <= 0 )
			{
				return;
			}

			// A pick pass may have left its state behind.
			EnableSuppressedRenderer( false );
			EnableSuppressedSelectShown( false );
			BuffersSuppressedSelectShown( false );

			FitToEntities();
			ChangeViewport( ClientSize.Width, ClientSize.Height );

			Color back = BackColor;
			OpenGlNativeMethods.glClearColor( back.R / 255.0f, back.G / 255.0f, back.B / 255.0f, 1.0f );
			ClearBuffers();

			foreach ( Entity entity in _entities )
			{
				PrepareEntity( entity );
				// Draw sends bare geometry in the caller's colour; RenderPoints draws with the entity's attribute.
				entity.RenderPoints( this );
			}

			foreach ( Widget3D widget in _widgets3D )
			{
				if ( widget.Visible )
				{
					widget.Draw( this );
				}
			}

			// The overlay is drawn over the scene whatever its depth.
			OpenGlNativeMethods.glClear( OpenGlNativeMethods.GL_DEPTH_BUFFER_BIT );
			foreach ( Widget2D widget in _widgets2D )
			{
				if ( widget.UpdateRequired )
				{
					widget.Update( this );
				}
				widget.Draw( this );
			}
			OpenGlNativeMethods.glViewport( 0, 0, _viewport.Width, _viewport.Height );

			OpenGlNativeMethods.glFlush();
			PixelFormatNative.SwapBuffers( _context.DeviceContext );
		}

		///	<summary>
		///	2D widgets take their pixel extent from the viewer's size again.
		///	</summary>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			foreach ( Widget2D widget in _widgets2D )
			{
				widget.UpdateRequired = true;
			}
			Invalidate();
		}

		/// <summary>
		/// Runs Initialize the first time the entity is seen on this context, then Update when it asks for it.
		/// </summary>
		private void PrepareEntity( Entity entity )
		{
			if ( _initializedEntities.Add( entity ) )
			{
				entity.Initialize( this );
			}
			if ( entity.UpdateRequired )
			{
				entity.Update( this );
			}
		}

		/// <summary>
		/// Takes the centre and radius of the camera from the union of the entities' extents.
		/// </summary>
		private void FitToEntities()
		{
			bool any = false;
			float minX = 0, maxX = 0, minY = 0, maxY = 0, minZ = 0, maxZ = 0;
			foreach ( Entity entity in _entities )
			{
				PrepareEntity( entity );
				Cube extent = entity.GetExtent();
				// An entity without vertices gives an empty (inverted) cube.
				if ( extent == null || extent.MinimumX > extent.MaximumX || extent.MinimumY > extent.MaximumY || extent.MinimumZ > extent.MaximumZ )
				{
					continue;
				}
				if ( !any )
				{
					minX = extent.MinimumX; maxX = extent.MaximumX;
					minY = extent.MinimumY; maxY = extent.MaximumY;
					minZ = extent.MinimumZ; maxZ = extent.MaximumZ;
					any = true;
				}
				else
				{
					minX = Math.Min( minX, extent.MinimumX ); maxX = Math.Max( maxX, extent.MaximumX );
					minY = Math.Min( minY, extent.MinimumY ); maxY = Math.Max( maxY, extent.MaximumY );
					minZ = Math.Min( minZ, extent.MinimumZ ); maxZ = Math.Max( maxZ, extent.MaximumZ );
				}
			}

			if ( any )
			{
				_sceneCenter = new Vector( ( minX + maxX ) / 2.0f, ( minY + maxY ) / 2.0f, ( minZ + maxZ ) / 2.0f );
				Vector half = new Vector( ( maxX - minX ) / 2.0f, ( maxY - minY ) / 2.0f, ( maxZ - minZ ) / 2.0f );
				float radius = half.Mag();
				_sceneRadius = radius > 0.0f && !float.IsInfinity( radius ) ? radius : 1.0f;
			}
			else
			{
				_sceneCenter = new Vector( 0.0f, 0.0f, 0.0f );
				_sceneRadius = 1.0f;
			}
			_distance = DistanceFor( _sceneRadius );
		}

		/// <summary>
		/// Distance from the eye at which a sphere of the given radius just fits the field of view,
		/// across the narrower side of the viewport.
		/// </summary>
		private float DistanceFor( float radius )
		{
			double halfY = FieldOfView * Math.PI / 360.0;
			double aspect = Aspect();
			double half = aspect < 1.0 ? Math.Atan( Math.Tan( halfY ) * aspect ) : halfY;
			return (float)( radius / Math.Sin( half ) );
		}

		private double Aspect()
		{
			return _viewport.Width > 0 && _viewport.Height > 0 ? (double)_viewport.Width / _viewport.Height : 1.0;
		}

		#endregion

		#region Matrices and viewport

		///	<summary>
		///	Loads the projection: perspective, or orthographic when asked, zoomed by the current zoom.
		///	Leaves the model-view matrix mode selected.
		///	</summary>
		///	<param name="orthographic">true for a parallel projection</param>
		public void SetupProjection( bool orthographic )
		{
			double aspect = Aspect();
			double near = Math.Max( _distance - 3.0 * _sceneRadius, _distance * 0.02 );
			double far = _distance + 3.0 * _sceneRadius;
			double tanHalf = Math.Tan( FieldOfView * Math.PI / 360.0 ) / _zoom;

			OpenGlNativeMethods.glMatrixMode( OpenGlNativeMethods.GL_PROJECTION );
			OpenGlNativeMethods.glLoadIdentity();
			if ( orthographic )
			{
				double halfHeight = _distance * tanHalf;
				OpenGlNativeMethods.glOrtho( -halfHeight * aspect, halfHeight * aspect, -halfHeight, halfHeight, near, far );
			}
			else
			{
				double fovy = 2.0 * Math.Atan( tanHalf ) * 180.0 / Math.PI;
				GluNative.GluPerspective( fovy, aspect, near, far );
			}
			OpenGlNativeMethods.glMatrixMode( OpenGlNativeMethods.GL_MODELVIEW );
		}

		///	<summary>
		///	Loads the camera into the model-view matrix: pan, distance, rotation about the centre of the scene.
		///	The light sits at the eye.
		///	</summary>
		public void SetupModelView()
		{
			OpenGlNativeMethods.glMatrixMode( OpenGlNativeMethods.GL_MODELVIEW );
			OpenGlNativeMethods.glLoadIdentity();
			OpenGlNativeMethods.glLightfv( OpenGlNativeMethods.GL_LIGHT0, OpenGlNativeMethods.GL_POSITION, new float[] { 0.0f, 0.0f, 1.0f, 0.0f } );
			OpenGlNativeMethods.glTranslatef( _panX, _panY, -_distance );
			OpenGlNativeMethods.glMultMatrixf( _rotation.MatrixOfRotation );
			OpenGlNativeMethods.glTranslatef( -_sceneCenter.X, -_sceneCenter.Y, -_sceneCenter.Z );
		}

		///	<summary>
		///	Makes the context current and sets the viewport, the projection and the camera for a view of
		///	the given size. First step of a pick pass.
		///	</summary>
		public void ChangeViewport( int width, int height )
		{
			MakeCurrent();
			_viewport = new Rectangle( 0, 0, width, height );
			OpenGlNativeMethods.glViewport( 0, 0, width, height );
			SetupProjection( false );
			SetupModelView();
		}

		///	<summary>
		///	Turns off (true) or back on (false) what would change a drawn index colour: lighting, texturing,
		///	fog, blending, dithering, smoothing and smooth shading.
		///	</summary>
		public void EnableSuppressedRenderer( bool suppressed )
		{
			if ( suppressed )
			{
				OpenGlNativeMethods.glDisable( OpenGlNativeMethods.GL_LIGHTING );
				OpenGlNativeMethods.glDisable( OpenGlNativeMethods.GL_TEXTURE_2D );
				OpenGlNativeMethods.glDisable( OpenGlNativeMethods.GL_FOG );
				OpenGlNativeMethods.glDisable( OpenGlNativeMethods.GL_BLEND );
				OpenGlNativeMethods.glDisable( OpenGlNativeMethods.GL_DITHER );
				OpenGlNativeMethods.glDisable( OpenGlNativeMethods.GL_POINT_SMOOTH );
				OpenGlNativeMethods.glDisable( OpenGlNativeMethods.GL_LINE_SMOOTH );
				OpenGlNativeMethods.glDisable( OpenGlNativeMethods.GL_POLYGON_SMOOTH );
				OpenGlNativeMethods.glShadeModel( OpenGlNativeMethods.GL_FLAT );
				OpenGlNativeMethods.glEnable( OpenGlNativeMethods.GL_DEPTH_TEST );
			}
			else
			{
				OpenGlNativeMethods.glEnable( OpenGlNativeMethods.GL_DITHER );
				OpenGlNativeMethods.glShadeModel( OpenGlNativeMethods.GL_SMOOTH );
			}
		}

		///	<summary>
		///	Turns off (true) the line and polygon stipples, so that a shape drawn in its pick colour covers
		///	every pixel of its shown form; false leaves them to the attributes again.
		///	</summary>
		public void EnableSuppressedSelectShown( bool suppressed )
		{
			if ( suppressed )
			{
				OpenGlNativeMethods.glDisable( OpenGlNativeMethods.GL_LINE_STIPPLE );
				OpenGlNativeMethods.glDisable( OpenGlNativeMethods.GL_POLYGON_STIPPLE );
			}
		}

		///	<summary>
		///	true: draws into both buffers (pick code reads the back or the front one) and clears them to
		///	black, the colour of no index. false: draws into the back buffer only. A repaint follows a pick.
		///	</summary>
		public void BuffersSuppressedSelectShown( bool suppressed )
		{
			if ( suppressed )
			{
				OpenGlNativeMethods.glDrawBuffer( OpenGlNativeMethods.GL_FRONT_AND_BACK );
				OpenGlNativeMethods.glClearColor( 0.0f, 0.0f, 0.0f, 0.0f );
				ClearBuffers();
			}
			else
			{
				OpenGlNativeMethods.glDrawBuffer( OpenGlNativeMethods.GL_BACK );
			}
		}

		///	<summary>
		///	Clears the colour and depth buffers with the current clear colour.
		///	</summary>
		public void ClearBuffers()
		{
			OpenGlNativeMethods.glClear( OpenGlNativeMethods.GL_COLOR_BUFFER_BIT | OpenGlNativeMethods.GL_DEPTH_BUFFER_BIT );
		}

		/// <summary>
		/// Reads the camera's matrices, with the widget's transform applied when a widget is given.
		/// </summary>
		private void ReadMatrices( Widget3D widget, double[] modelView, double[] projection )
		{
			MakeCurrent();
			SetupProjection( false );
			SetupModelView();
			OpenGlNativeMethods.glPushMatrix();
			if ( widget != null )
			{
				widget.ApplyTransform();
			}
			OpenGlNativeMethods.glGetDoublev( OpenGlNativeMethods.GL_MODELVIEW_MATRIX, modelView );
			OpenGlNativeMethods.glGetDoublev( OpenGlNativeMethods.GL_PROJECTION_MATRIX, projection );
			OpenGlNativeMethods.glPopMatrix();
		}

		private int[] ViewportArray()
		{
			return new int[] { 0, 0, _viewport.Width, _viewport.Height };
		}

		///	<summary>
		///	The ray under a window point: its points on the near and far planes, in the widget's local
		///	frame when a widget is given, else in world coordinates.
		///	</summary>
		public void GetMouseRay( ref Point location, Widget3D widget, out Vector near, out Vector far )
		{
			double[] modelView = new double[16];
			double[] projection = new double[16];
			ReadMatrices( widget, modelView, projection );
			int[] viewport = ViewportArray();
			double y = _viewport.Height - location.Y;
			double x1, y1, z1, x2, y2, z2;
			GluNative.GluUnProject( location.X, y, 0.0, modelView, projection, viewport, out x1, out y1, out z1 );
			GluNative.GluUnProject( location.X, y, 1.0, modelView, projection, viewport, out x2, out y2, out z2 );
			near = new Vector( (float)x1, (float)y1, (float)z1 );
			far = new Vector( (float)x2, (float)y2, (float)z2 );
		}

		///	<summary>
		///	Projects a world point into the window: X, Y in pixels from the top left, Z the window depth.
		///	</summary>
		public Vector WorldToScreenCoord( Vector point )
		{
			double[] modelView = new double[16];
			double[] projection = new double[16];
			ReadMatrices( null, modelView, projection );
			double x, y, z;
			GluNative.GluProject( point.X, point.Y, point.Z, modelView, projection, ViewportArray(), out x, out y, out z );
			return new Vector( (float)x, _viewport.Height - (float)y, (float)z );
		}

		///	<summary>
		///	The world point under a window point (pixels from the top left) at the given window depth.
		///	</summary>
		public Vector ScreenToWorldCoord( Point location, float depth )
		{
			double[] modelView = new double[16];
			double[] projection = new double[16];
			ReadMatrices( null, modelView, projection );
			double x, y, z;
			GluNative.GluUnProject( location.X, _viewport.Height - location.Y, depth, modelView, projection, ViewportArray(), out x, out y, out z );
			return new Vector( (float)x, (float)y, (float)z );
		}

		#endregion

		#region Drawing helpers

		///	<summary>
		///	Draws text with its baseline starting at a point of the current model-view frame, in the current
		///	colour. Raster text always faces the viewer, so facing changes nothing.
		///	</summary>
		public void DrawText( Vector position, string text, Font font, bool facing )
		{
			if ( string.IsNullOrEmpty( text ) || font == null )
			{
				return;
			}

			int width, height, ascent;
			byte[] bits;
			// The size is taken in pixels, as FontMetrics lays text out.
			using ( Font pixelFont = new Font( font.FontFamily, font.Size, font.Style, GraphicsUnit.Pixel ) )
			{
				SizeF size;
				using ( Bitmap probe = new Bitmap( 1, 1 ) )
				using ( Graphics g = Graphics.FromImage( probe ) )
				{
					size = g.MeasureString( text, pixelFont );
				}
				width = Math.Max( 1, (int)Math.Ceiling( size.Width ) );
				height = Math.Max( 1, (int)Math.Ceiling( size.Height ) );
				FontFamily family = pixelFont.FontFamily;
				ascent = (int)( family.GetCellAscent( pixelFont.Style ) * pixelFont.Size / family.GetEmHeight( pixelFont.Style ) );

				// One bit a pixel, rows bottom up, most significant bit first, as glBitmap reads them.
				int rowBytes = ( width + 7 ) / 8;
				bits = new byte[rowBytes * height];
				using ( Bitmap bitmap = new Bitmap( width, height, PixelFormat.Format32bppArgb ) )
				{
					using ( Graphics g = Graphics.FromImage( bitmap ) )
					{
						g.Clear( Color.Black );
						g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
						g.DrawString( text, pixelFont, Brushes.White, 0.0f, 0.0f );
					}
					BitmapData data = bitmap.LockBits( new Rectangle( 0, 0, width, height ), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb );
					byte[] pixels = new byte[data.Stride * height];
					Marshal.Copy( data.Scan0, pixels, 0, pixels.Length );
					int stride = data.Stride;
					bitmap.UnlockBits( data );
					for ( int y = 0; y < height; y++ )
					{
						int row = ( height - 1 - y ) * rowBytes;
						for ( int x = 0; x < width; x++ )
						{
							if ( pixels[y * stride + x * 4 + 1] > 127 )
							{
								bits[row + x / 8] |= (byte)( 0x80 >> ( x % 8 ) );
							}
						}
					}
				}
			}

			// The raster colour is the current colour only while lighting is off.
			OpenGlNativeMethods.glPushAttrib( OpenGlNativeMethods.GL_ENABLE_BIT );
			OpenGlNativeMethods.glDisable( OpenGlNativeMethods.GL_LIGHTING );
			OpenGlNativeMethods.glDisable( OpenGlNativeMethods.GL_TEXTURE_2D );
			int[] alignment = new int[1];
			OpenGlNativeMethods.glGetIntegerv( OpenGlNativeMethods.GL_UNPACK_ALIGNMENT, alignment );
			OpenGlNativeMethods.glPixelStorei( OpenGlNativeMethods.GL_UNPACK_ALIGNMENT, 1 );
			// A point outside the viewport (a legend line at a negative indent) is no valid raster
			// position: the raster position is set at the viewport's centre at the point's depth and
			// moved from there to the point's window position.
			double[] modelView = new double[16];
			double[] projection = new double[16];
			int[] viewport = new int[4];
			OpenGlNativeMethods.glGetDoublev( OpenGlNativeMethods.GL_MODELVIEW_MATRIX, modelView );
			OpenGlNativeMethods.glGetDoublev( OpenGlNativeMethods.GL_PROJECTION_MATRIX, projection );
			OpenGlNativeMethods.glGetIntegerv( OpenGlNativeMethods.GL_VIEWPORT, viewport );
			double wx, wy, wz, cx, cy, cz;
			GluNative.GluProject( position.X, position.Y, position.Z, modelView, projection, viewport, out wx, out wy, out wz );
			double centreX = viewport[0] + viewport[2] / 2, centreY = viewport[1] + viewport[3] / 2;
			GluNative.GluUnProject( centreX, centreY, wz, modelView, projection, viewport, out cx, out cy, out cz );
			OpenGlNativeMethods.glRasterPos3d( cx, cy, cz );
			OpenGlNativeMethods.glBitmap( 0, 0, 0.0f, 0.0f, (float)( wx - centreX ), (float)( wy - centreY ), null );
			OpenGlNativeMethods.glBitmap( width, height, 0.0f, height - ascent, 0.0f, 0.0f, bits );
			OpenGlNativeMethods.glPixelStorei( OpenGlNativeMethods.GL_UNPACK_ALIGNMENT, alignment[0] );
			OpenGlNativeMethods.glPopAttrib();
		}

		///	<summary>
		///	Draws a line whose vertices are window pixels (origin bottom left) with Z a window depth, such as
		///	ZFront, over the scene.
		///	</summary>
		public void DrawLine( Line line )
		{
			OpenGlNativeMethods.glMatrixMode( OpenGlNativeMethods.GL_PROJECTION );
			OpenGlNativeMethods.glPushMatrix();
			OpenGlNativeMethods.glLoadIdentity();
			// Near 0 and far -1 map a vertex's Z straight to window depth.
			OpenGlNativeMethods.glOrtho( 0.0, _viewport.Width, 0.0, _viewport.Height, 0.0, -1.0 );
			OpenGlNativeMethods.glMatrixMode( OpenGlNativeMethods.GL_MODELVIEW );
			OpenGlNativeMethods.glPushMatrix();
			OpenGlNativeMethods.glLoadIdentity();
			OpenGlNativeMethods.glPushAttrib( OpenGlNativeMethods.GL_ENABLE_BIT );
			OpenGlNativeMethods.glDisable( OpenGlNativeMethods.GL_LIGHTING );
			OpenGlNativeMethods.glDisable( OpenGlNativeMethods.GL_DEPTH_TEST );

			line.RenderPoints( this );

			OpenGlNativeMethods.glPopAttrib();
			OpenGlNativeMethods.glPopMatrix();
			OpenGlNativeMethods.glMatrixMode( OpenGlNativeMethods.GL_PROJECTION );
			OpenGlNativeMethods.glPopMatrix();
			OpenGlNativeMethods.glMatrixMode( OpenGlNativeMethods.GL_MODELVIEW );
		}

		#endregion

		#region Selection and manipulation

		///	<summary>
		///	Unpicks every entity and every 3D widget.
		///	</summary>
		public void unselectAll()
		{
			foreach ( Entity entity in _entities )
			{
				entity.Picked = false;
			}
			foreach ( Widget3D widget in _widgets3D )
			{
				widget.Picked = false;
			}
			Invalidate();
		}

		///	<summary>
		///	Sets what a drag on the view does; None stops the view from moving.
		///	</summary>
		public void Manipulate( actionType action )
		{
			_action = action;
		}

		/// <summary>
		/// Runs the pick prologue, lets render draw index colours, and returns the index under the cursor
		/// (-1 for none). The buffers hold index colours afterwards, so the view is repainted.
		/// </summary>
		private int PickIndex( Point location, Action render )
		{
			if ( !Initialize() )
			{
				return -1;
			}
			ChangeViewport( ClientSize.Width, ClientSize.Height );
			EnableSuppressedRenderer( true );
			EnableSuppressedSelectShown( true );
			BuffersSuppressedSelectShown( true );
			SetupModelView();

			render();

			byte[] pixel = new byte[3];
			OpenGlNativeMethods.glReadBuffer( OpenGlNativeMethods.GL_BACK );
			OpenGlNativeMethods.glPixelStorei( OpenGlNativeMethods.GL_PACK_ALIGNMENT, 1 );
			OpenGlNativeMethods.glReadPixels( location.X, _viewport.Height - 1 - location.Y, 1, 1, OpenGlNativeMethods.GL_RGB, OpenGlNativeMethods.GL_UNSIGNED_BYTE, pixel );
			Invalidate();
			return new RGBA( Color.FromArgb( 0, pixel[0], pixel[1], pixel[2] ) ).ToIndex();
		}

		/// <summary>
		/// The entity under the cursor, or null.
		/// </summary>
		private Entity PickEntity( Point location )
		{
			List<Entity> pickables = new List<Entity>();
			int index = PickIndex( location, delegate
			{
				foreach ( Entity entity in _entities )
				{
					PrepareEntity( entity );
					entity.RenderForSelection( this, pickables );
				}
			} );
			return index >= 0 && index < pickables.Count ? pickables[index] : null;
		}

		///	<summary>
		///	The vertex of the entity under a window point (pixels from the top left), as the entity picks it;
		///	NotValid when no entity is under the point.
		///	</summary>
		public Vector PickVertex( Point location )
		{
			Entity entity = PickEntity( location );
			return entity != null ? entity.PickVertex( this, location, null ) : Vector.NotValid;
		}

		///	<summary>
		///	The point on an edge of the entity under a window point (pixels from the top left), as the entity
		///	snaps it with the tolerance handed on; NotValid when no entity is under the point or it has no edge there.
		///	</summary>
		public Vector SnapToEdge( Point location, int tolerance )
		{
			Entity entity = PickEntity( location );
			return entity != null ? entity.SnapToEdge( this, location, tolerance, null ) : Vector.NotValid;
		}

		///	<summary>
		///	The point of the entity under a window point (pixels from the top left); the lines that describe
		///	the picked part are appended to info. NotValid, and no lines, when no entity is under the point.
		///	</summary>
		public Vector GetPickInfo( Point location, List<string> info )
		{
			Entity entity = PickEntity( location );
			if ( entity == null )
			{
				return Vector.NotValid;
			}
			int part = PickIndex( location, delegate
			{
				entity.RenderObjectPickColors( this, 0 );
			} );
			return entity.GetPickInfo( this, location, part, null, info );
		}

		/// <summary>
		/// The visible 3D widget under the cursor, or null.
		/// </summary>
		private Widget3D PickWidget3D( Point location )
		{
			List<Widget3D> pickables = new List<Widget3D>();
			int index = PickIndex( location, delegate
			{
				foreach ( Widget3D widget in _widgets3D )
				{
					if ( widget.Visible )
					{
						widget.RenderWithColorIndex( this, pickables );
					}
				}
			} );
			return index >= 0 && index < pickables.Count ? pickables[index] : null;
		}

		/// <summary>
		/// Marks the part of the widget under the cursor as picked and its other parts as not picked.
		/// </summary>
		private void PickWidgetPart( Widget3D widget, Point location )
		{
			List<Entity> parts = new List<Entity>();
			int index = PickIndex( location, delegate
			{
				widget.RenderForSelection( this, parts );
			} );
			for ( int i = 0; i < parts.Count; i++ )
			{
				parts[i].Picked = ( i == index );
			}
		}

		///	<summary>
		///	Hands the press to the 2D widgets, then to the 3D widget under the cursor; otherwise it starts
		///	a drag of the view.
		///	</summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );
			Focus();
			_mouseDown = true;
			_mouseDownPoint = e.Location;
			_lastMouse = e.Location;
			_actionAtMouseDown = _action;
			_activeWidget2D = null;
			_activeWidget3D = null;

			foreach ( Widget2D widget in _widgets2D )
			{
				if ( !widget.Visible )
				{
					continue;
				}
				widget.OnMouseDown( e, this );
				// Only the first widget hit keeps the pick.
				if ( widget.Picked )
				{
					if ( _activeWidget2D == null )
					{
						_activeWidget2D = widget;
					}
					else
					{
						widget.Picked = false;
					}
				}
			}
			if ( _activeWidget2D != null )
			{
				Invalidate();
				return;
			}

			Widget3D picked = _widgets3D.Count > 0 ? PickWidget3D( e.Location ) : null;
			if ( picked != null )
			{
				foreach ( Widget3D widget in _widgets3D )
				{
					widget.Picked = ( widget == picked );
				}
				PickWidgetPart( picked, e.Location );
				_activeWidget3D = picked;
				picked.OnMouseDown( e, this );
				Invalidate();
			}
		}

		///	<summary>
		///	Moves the picked 2D widget, drags the active 3D widget, or manipulates the view.
		///	</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );

			// Picked 2D widgets follow the cursor (a drag) or set their cursor and next action (no button).
			actionType mode = _action;
			bool anyWidget2D = false;
			foreach ( Widget2D widget in _widgets2D )
			{
				if ( widget.Visible && widget.Picked )
				{
					widget.OnMouseMove( _lastMouse, e, this );
					anyWidget2D = true;
				}
			}
			if ( !_mouseDown )
			{
				// Hovering does not change the mode.
				_action = mode;
				if ( !anyWidget2D )
				{
					Cursor = Cursors.Default;
				}

				// The 3D widgets see the cursor too (a polyline being drawn follows it).
				foreach ( Widget3D widget in _widgets3D )
				{
					if ( widget.Visible )
					{
						widget.OnMouseUp( e, this );
					}
				}
				if ( _widgets3D.Count > 0 )
				{
					Invalidate();
				}
				_lastMouse = e.Location;
				return;
			}

			if ( _activeWidget2D != null )
			{
				Invalidate();
			}
			else if ( _activeWidget3D != null )
			{
				// The widgets apply a drag in their OnMouseUp, against the point of the press.
				_activeWidget3D.OnMouseUp( e, this );
				Invalidate();
			}
			else
			{
				ManipulateView( e.X - _lastMouse.X, e.Y - _lastMouse.Y );
			}
			_lastMouse = e.Location;
		}

		///	<summary>
		///	Ends a drag; a click that no widget took selects the entity under the cursor.
		///	</summary>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );
			if ( !_mouseDown )
			{
				return;
			}
			_mouseDown = false;

			if ( _activeWidget2D != null )
			{
				_activeWidget2D.OnMouseUp( e, this );
				// A widget stops the view only for its own drag.
				_action = _actionAtMouseDown;
			}
			else if ( _activeWidget3D != null )
			{
				_activeWidget3D.OnMouseUp( e, this );
				// OnMouseMove is the widgets' release: it unpicks their parts.
				_activeWidget3D.OnMouseMove( e );
			}
			else if ( Math.Abs( e.X - _mouseDownPoint.X ) <= ClickTolerance && Math.Abs( e.Y - _mouseDownPoint.Y ) <= ClickTolerance )
			{
				Entity picked = PickEntity( e.Location );
				unselectAll();
				if ( picked != null )
				{
					picked.Picked = true;
				}
			}
			_activeWidget2D = null;
			_activeWidget3D = null;
			Invalidate();
		}

		/// <summary>
		/// Turns, pans or zooms the view by a mouse movement, as the current action says.
		/// </summary>
		private void ManipulateView( int dx, int dy )
		{
			switch ( _action )
			{
				case actionType.Rotate:
					if ( dx != 0 || dy != 0 )
					{
						// Half a turn across the height of the view, about the screen axis normal to the drag.
						float angle = (float)Math.Sqrt( dx * dx + dy * dy ) * 180.0f / Math.Max( 1, _viewport.Height );
						RotateView( angle, new Vector( dy, dx, 0.0f ) );
					}
					break;
				case actionType.Pan:
					{
						// Pixels to eye units at the distance of the scene's centre.
						float unitsPerPixel = (float)( 2.0 * _distance * Math.Tan( FieldOfView * Math.PI / 360.0 ) / _zoom / Math.Max( 1, _viewport.Height ) );
						_panX += dx * unitsPerPixel;
						_panY -= dy * unitsPerPixel;
					}
					break;
				case actionType.Zoom:
					// Dragging up zooms in.
					_zoom *= (float)Math.Exp( -dy * 0.01 );
					break;
				default:
					return;
			}
			Invalidate();
		}

		/// <summary>
		/// Turns the scene about an axis given in eye coordinates through the centre of the scene.
		/// </summary>
		private void RotateView( float degrees, Vector eyeAxis )
		{
			// The arcball's matrix maps scene directions to eye directions; its transpose maps the
			// eye axis back into the scene frame.
			float[] m = _rotation.MatrixOfRotation;
			Vector axis = new Vector(
				m[0] * eyeAxis.X + m[1] * eyeAxis.Y + m[2] * eyeAxis.Z,
				m[4] * eyeAxis.X + m[5] * eyeAxis.Y + m[6] * eyeAxis.Z,
				m[8] * eyeAxis.X + m[9] * eyeAxis.Y + m[10] * eyeAxis.Z );
			_rotation.Rotate( degrees, axis );
		}

		#endregion

		#region Properties

		///	<summary>
		///	The entities shown.
		///	</summary>
		public List<Entity> Entities
		{
			get { return _entities; }
		}

		///	<summary>
		///	The 3D widgets, drawn after the entities.
		///	</summary>
		public List<Widget3D> Widgets3D
		{
			get { return _widgets3D; }
		}

		///	<summary>
		///	The 2D widgets, drawn over the scene.
		///	</summary>
		public List<Widget2D> Widgets2D
		{
			get { return _widgets2D; }
		}

		///	<summary>
		///	Colour of picked entities and widgets.
		///	</summary>
		[Browsable( false )]
		public Color PickedColor
		{
			get { return Color.Red; }
		}

		///	<summary>
		///	The OpenGL viewport: the client area.
		///	</summary>
		[Browsable( false )]
		public Rectangle Viewport
		{
			get { return _viewport; }
		}

		///	<summary>
		///	Near plane of the orthographic projection of the 2D widgets.
		///	</summary>
		[Browsable( false )]
		public float ZNearOrtho
		{
			get { return -100.0f; }
		}

		///	<summary>
		///	Far plane of the orthographic projection of the 2D widgets.
		///	</summary>
		[Browsable( false )]
		public float ZFarOrtho
		{
			get { return 100.0f; }
		}

		///	<summary>
		///	Window depth of lines drawn in front of the scene (DrawLine).
		///	</summary>
		[Browsable( false )]
		public float ZFront
		{
			get { return 0.0f; }
		}

		#endregion
	}
}
