using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Core;
using TeldeVo.Geometry;
using TeldeVo.Entities;
using TeldeVo.Utilities;

namespace TeldeVo.Widgets
{
	///	<summary>
	///	A Base object class for specific 3D object
	///	</summary>	
	[Serializable]
	public class Widget3D : VTPObject
	{		
		/// <summary>
		/// OpenGL enum values, kept as constants so the native calls can take plain integers.
		/// </summary>
		private const int GL_POLYGON = 9;
		private const int GL_FRONT_AND_BACK = 1032;
		private const int GL_LINE_STIPPLE = 2852;
		private const int GL_CULL_FACE = 2884;
		private const int GL_LIGHTING = 2896;
		private const int GL_NORMALIZE = 2977;
		private const int GL_VIEWPORT = 2978;
		private const int GL_MODELVIEW_MATRIX = 2982;
		private const int GL_PROJECTION_MATRIX = 2983;
		private const int GL_BLEND = 3042;
		private const int GL_LINE = 6913;
		private const int GL_FILL = 6914;
		private const int GL_POLYGON_OFFSET_FILL = 32823;

		internal Arcball _pRotate;

		///	<summary>
		///	The bounding box of current instance
		///	</summary>
		protected internal Cube    _box;
		///	<summary>
		///	The drawing attribute
		///	</summary>
		protected PolygonAttribute _attPolygon;

		///	<summary>
		///	List of entities that make up the 3D object
		///	</summary>
		protected List<Entity> _entities;

		///	<summary>
		///	Current instance is visible or not
		///	</summary>
		protected bool _visible = true;

		///	<summary>
		///	Current instance is enabled or not
		///	</summary>
		protected bool _enabled;

		///	<summary>
		///	Current instance is picked or not
		///	</summary>
		protected bool _picked;

		///	<summary>
		///	The movement vector which is valid after last movement
		///	</summary>
		protected Vector _lastMoveVectorOfCenter;

		///	<summary>
		///	The movement vector that is calculated since movement from last time
		///	</summary>
		protected Vector _thisMoveVectorOfCenter;

		///	<summary>
		///	The original center
		///	</summary>
		protected Vector _originalCenter;

		Color _color;

		///	<summary>
		///	A basic 3D building block with a set of editable properties, such as rotation, center, etc.
		///	</summary>
		public Widget3D()
		{
			_entities = new List<Entity>();

			// Vector looks to be a value type, since Zero is called on the fields without creating
			// them first.
			_lastMoveVectorOfCenter.Zero();
			_thisMoveVectorOfCenter.Zero();
			
			_originalCenter = new Vector( 0.0F, 0.0F, 0.0F );

			_pRotate = new Arcball();
			// The default box spans -1 to 1 on each axis, so its centroid is the origin.
			_box = new Cube( -1, 1, -1, 1, -1, 1 );

			_picked = false;
			_enabled = false;

			_attPolygon = new PolygonAttribute();
			_attPolygon.BackFaceCulling = true;

			_color = Color.White;

			_attPolygon.EdgeOn = true;
			_attPolygon.EdgeAttribute.Width = 2;

			// Sets the alpha of the white colour; 255 means opaque, which turns blending off in
			// Draw.
			Transparency = 255;
		}


		///	<summary>
		///	Transform the viewing model to fit the structure of current instance
		///	</summary>
		internal virtual void ApplyTransform()
		{			
			// Order is translate to the centre, rotate, then shift by minus the box centroid, so
			// rotation turns about the centroid. Example: centroid (1,0,0) and centre (5,0,0) put
			// the centroid at (5,0,0).
			Vector cVector = _thisMoveVectorOfCenter + _originalCenter;

			OpenGlNativeMethods.glTranslatef( cVector.X, cVector.Y, cVector.Z);			
			OpenGlNativeMethods.glMultMatrixf( _pRotate.MatrixOfRotation);
			
			cVector = _box.Centroid();
			OpenGlNativeMethods.glTranslatef( -cVector.X, -cVector.Y, -cVector.Z );
		}


		///	<summary>
		///	Get the center of current instance
		///	</summary>
		///	<returns>The center(Vector) of current instance</returns>
		public virtual Vector GetCenter()
		{				
			// Same sum as the translation in ApplyTransform, so the reported centre matches where
			// the widget is drawn.
			return _originalCenter + _thisMoveVectorOfCenter;		
		}



		///	<summary>
		///	Move the center to the specified destination
		///	</summary>
		///	<param name="destination">The destination of the new center</param>
		public virtual void MoveTo( Vector destination )
		{		
			Center = destination;
		}


		///	<summary>
		///	Move the center in each direction(x,y,z) the specified number of units
		///	</summary>
		///	<remarks>
		///	The input parameters are relative to current center
		///	</remarks>
		///	<param name="dx">The movement of X coordinate</param>
		///	<param name="dy">The movement of Y coordinate</param>
		///	<param name="dz">The movement of Z coordinate</param>
		public virtual void Move( float dx, float dy, float dz )
		{
			Vector temp = new Vector( dx, dy, dz );

			// Goes through the Center setter, which adds only the difference to the move vector
			// and leaves _originalCenter alone.
			Center = Center + temp;
		}



		///	<summary>
		///	Draw current instance of Widget3D into the OpenGL context
		///	</summary>
		///	<param name="viewer">Contains the OpenGL context and rendering context for the current instance to draw on</param>
		internal override void Draw( ViewerControl viewer )
		{
			// The push is paired with the pop at the end so the transform does not leak into other
			// widgets.
			OpenGlNativeMethods.glPushMatrix();
			this.ApplyTransform(); //adapt viewing model to structure of current instance

			//set backface culling
			if ( _attPolygon.BackFaceCulling ) 
			{
				OpenGlNativeMethods.glEnable( GL_CULL_FACE );
			}
			else
			{
				OpenGlNativeMethods.glDisable( GL_CULL_FACE );
			}

			//start to draw face
			if ( _attPolygon.Filled ) 
			{
				//set the transparency of line
				if ( this.Transparency == 255 )
				{
					// Opaque faces write depth; see-through faces blend and leave depth untouched
					// so the geometry behind them still draws.
					OpenGlNativeMethods.glDisable( GL_BLEND );
					OpenGlNativeMethods.glDepthMask( true );	
				}
				else
				{
					OpenGlNativeMethods.glEnable( GL_BLEND );
					OpenGlNativeMethods.glDepthMask( false );
				}

				//enable lighting
				OpenGlNativeMethods.glEnable( GL_LIGHTING );
				//set up the front side and back side polygon modes if
				//you want to fill only one side, just change the parameters.
				OpenGlNativeMethods.glPolygonMode( GL_FRONT_AND_BACK, GL_FILL );

				//enable normalizing and the polygon offset for filled polygons
				OpenGlNativeMethods.glEnable( GL_NORMALIZE );
				// Offsetting filled faces keeps the edge lines drawn later from fighting with the
				// faces for depth.
				OpenGlNativeMethods.glEnable( GL_POLYGON_OFFSET_FILL );
				
				OpenGlNativeMethods.glPolygonOffset( _attPolygon.Offset.X, _attPolygon.Offset.Y );

				//draw polygons in current instance
				foreach( Entity ent in _entities )
				{						
					//if picked, set the color to picked color
					if ( ent.Picked ) 
					{
						// Per-entity picking takes the viewer's picked colour but keeps the
						// widget's alpha.
						OpenGlNativeMethods.glColor4ub( viewer.PickedColor.R, viewer.PickedColor.G, viewer.PickedColor.B, (byte)Transparency );
					}
					else
					{
						OpenGlNativeMethods.glColor4ub( this.Color.R, this.Color.G, this.Color.B, (byte)Transparency );
					}

					if ( ent is Polygon )
					{
						// The normal is negated and the vertices sent in reverse order, which
						// flips the face's winding to match the negated normal.
						Vector normal = -((Polygon)ent).Normal;
						OpenGlNativeMethods.glBegin( GL_POLYGON );

						for ( int i = ent.Vertices.Length - 1; i>-1;  i-- )
						{
							// The same normal goes with every vertex, giving flat shading across
							// the face.
							OpenGlNativeMethods.glNormal3fv( ref normal );
							OpenGlNativeMethods.glVertex3fv( ref ent.Vertices[i] );
						}

						OpenGlNativeMethods.glEnd();
					}
					else
					{
						// Entities that are not polygons draw themselves with the colour already
						// set.
						ent.Draw( viewer );
					}
				}

				//restore blending and depth writing
				OpenGlNativeMethods.glDisable( GL_BLEND );
				// Blending and depth writes are reset so the edge pass and later widgets start
				// from the defaults.
				OpenGlNativeMethods.glDepthMask( true );		
			}
			
			//start to draw edge
			if ( _attPolygon.EdgeOn ) 
			{				
				// In line mode, entities drawn with polygons come out as outlines only.
				OpenGlNativeMethods.glPolygonMode( GL_FRONT_AND_BACK, GL_LINE );
				OpenGlNativeMethods.glEnable( GL_LINE_STIPPLE );
				OpenGlNativeMethods.glLineStipple( _attPolygon.EdgeAttribute.Factor, _attPolygon.EdgeAttribute.Pattern );

				//specify the line color
				if ( Picked )
				{ 
					// The whole widget's Picked flag chooses the edge colour, while each entity's
					// Picked flag chooses the line width.
					OpenGlNativeMethods.glColor4ub( viewer.PickedColor.R, viewer.PickedColor.G, viewer.PickedColor.B, (byte)Transparency );
				}
				else
				{
					OpenGlNativeMethods.glColor4ub( _attPolygon.EdgeAttribute.Color.R, _attPolygon.EdgeAttribute.Color.G, _attPolygon.EdgeAttribute.Color.B, (byte)Transparency );
				}

				//draw edges
				foreach( Entity ent in _entities )
				{
					if ( ent.Picked )
					{
						// A picked entity's edges are drawn twice as wide.
						OpenGlNativeMethods.glLineWidth( _attPolygon.EdgeAttribute.Width * 2.0F );
					}
					else
					{
						OpenGlNativeMethods.glLineWidth( _attPolygon.EdgeAttribute.Width );
					}
					
					ent.Draw( viewer );
				}

				OpenGlNativeMethods.glDisable( GL_LINE_STIPPLE );
			}

			// Resets the state changed by either pass, even when neither pass ran.
			OpenGlNativeMethods.glDisable( GL_LIGHTING );
			OpenGlNativeMethods.glPolygonMode( GL_FRONT_AND_BACK, GL_FILL );
			OpenGlNativeMethods.glDisable( GL_NORMALIZE );
			OpenGlNativeMethods.glDisable( GL_POLYGON_OFFSET_FILL );
			
			OpenGlNativeMethods.glPopMatrix();
		}


		///	<summary>
		///	Draw current instance of Widget3D as a set of lines into the OpenGL context
		///	</summary>
		///	<param name="viewer">Contains the OpenGL context and rendering context for the current instance to draw on</param>
		///	<param name="pickedList">pickedList stores the pair(index, instance) which can be selected during pick process</param>
		internal virtual void RenderForSelection( ViewerControl viewer, List<Entity> pickedList)
		{
			// Uses the same transform as Draw so the selection geometry lines up with what is
			// shown.
			OpenGlNativeMethods.glPushMatrix();
			this.ApplyTransform(); //adapt viewing model to structure of current instance
			
			foreach( Entity ent in this._entities )
			{
				ent.RenderForSelection( viewer, pickedList );
			}
			
			OpenGlNativeMethods.glPopMatrix();
		}

		///	<summary>
		///	Draw current instance of Widget3D into the OpenGL context with a color that identifies it for selection
		///	</summary>
		///	<param name="viewer">Contains the OpenGL context and rendering context for the current instance to draw on</param>
		///	<param name="entList">list of widgets drawn for select, current instance is added to it</param>
		internal virtual void RenderWithColorIndex( ViewerControl viewer, List<Widget3D> entList )
		{
			OpenGlNativeMethods.glPushMatrix();
			this.ApplyTransform(); //adapt viewing model to structure of current instance

			// The colour encodes the widget's index in entList, so a colour read back from the
			// screen maps to entList[index]; it is computed before Add so the index is this
			// widget's own.
			Color aColor = RGBA.GetColorFromIndex( entList.Count );
			// Only RGB is set, so transparency cannot change the colour that identifies the
			// widget.
			OpenGlNativeMethods.glColor3ub( aColor.R, aColor.G, aColor.B );
			entList.Add( this );
			
			foreach( Entity ent in this._entities ) 
			{
				ent.Draw( viewer );
			}					

			OpenGlNativeMethods.glPopMatrix();
		}

		///	<summary>
		///	Get a valid intersection point on current instance under a specified screen coordinate(x,y,z).
		///	If this method gets called, it is indicated that current instance object has already picked.
		///	</summary>
		///	<remarks>
		///	Since the 3D object has not been fully taken into the viewing model, 
		///	this method will be used as an editor input.
		///	</remarks>
		///	<param name="viewer">Contains the OpenGL context and rendering context for viewing information</param>
		///	<param name="pWin">Current screen coordiante(x,y,z)</param>
		///	<param name="objectIndex">The index of sub object in current instance</param>
		///	<returns>A valid intersection point if picked</returns>
		///	<returns>start point is (0,0，0) when not valid intesection point</returns>
		protected internal virtual Vector GetSurfaceIntersection( ViewerControl viewer, Point pWin, int objectIndex)
		{
			// The point comes back in local coordinates and is moved into this widget's parent
			// space by the local transform.
			Vector vResult = this.GetLocalSurfaceIntersection( viewer, pWin, objectIndex );
			float[] matrixL = this.GetLocalTransFormation();
			return MatrixMath.Multiply( matrixL, vResult );
		}


		///	<summary>
		///	Get a valid intersection point on current instance under a specified screen coordinate(x,y,z).
		///	If this method gets called, it is indicated that current instance object has already picked.
		///	</summary>
		///	<remarks>
		///	Since the 3D object has not been fully taken into the viewing model, 
		///	this method will be used as an editor input.
		///	</remarks>
		///	<param name="viewer">Contains the OpenGL context and rendering context for viewing information</param>
		///	<param name="pWin">Current screen coordiante(x,y,z)</param>
		///	<param name="entity">The sub object in current instance</param>
		///	<returns>A valid intersection point if picked</returns>
		///	<returns>start point is (0,0，0) when not valid intesection point</returns>
		protected internal virtual Vector GetSurfaceIntersection( ViewerControl viewer, Point pWin, Entity entity)
		{
			Vector vResult = this.GetLocalSurfaceIntersection( viewer, pWin, entity );
			float[] matrixL = this.GetLocalTransFormation();
			return MatrixMath.Multiply( matrixL, vResult );
		}


		///	<summary>
		///	Get the local point of intersction
		///	instance not under any transformation component, 
		///	the point is based on local axis sytem, not the viewing model
		///	</summary>
		///	<param name="viewer">Contains the OpenGL context and rendering context for viewing information</param>
		///	<param name="pWin">Current screen coordiante(x,y,z)</param>
		///	<param name="objectIndex">The index of sub object in current instance</param>
		///	<returns>A valid intersection point if picked</returns>
		///	<returns>start point is (0,0，0) when not valid intesection point</returns>
		protected internal virtual Vector GetLocalSurfaceIntersection( ViewerControl viewer,Point pWin, int objectIndex )
		{
			Vector retVect = new Vector( );
			// An index outside the list returns the default vector instead of throwing.
			if( objectIndex < 0 || objectIndex >= this._entities.Count )
			{
				return retVect;
			}

			
			retVect = this._entities[objectIndex].GetSurfaceIntersection( viewer, pWin, 0, this );
			return retVect;
		}
		

		///	<summary>
		///	Get the local point of intersction
		///	instance not under any transformation component, 
		///	the point is based on local axis sytem, not the viewing model
		///	</summary>
		///	<param name="viewer">Contains the OpenGL context and rendering context for viewing information</param>
		///	<param name="pWin">Current screen coordiante(x,y,z)</param>
		///	<param name="entity">The sub object in current instance</param>
		///	<returns>A valid intersection point if picked</returns>
		///	<returns>start point is (0,0，0) when not valid intesection point</returns>
		protected internal virtual Vector GetLocalSurfaceIntersection( ViewerControl viewer, Point pWin, Entity entity )
		{
			Vector retVect = new Vector();
			retVect = entity.GetSurfaceIntersection( viewer, pWin, 0, this );
			return retVect;
		}

		///	<summary>
		///	Respond to a mouse button pressed on current instance
		///	</summary>
		///	<param name="e">Mouse event argument</param>
		///	<param name="viewer">Contains the OpenGL context and rendering context for viewing information</param>
		internal virtual void OnMouseDown( MouseEventArgs e, ViewerControl viewer )
		{
			// Asks the viewer to repaint so picking changes show.
			viewer.Invalidate();
		}

		///	<summary>
		///	Respond to a mouse button released on current instance
		///	</summary>
		///	<param name="e">Mouse event argument</param>
		///	<param name="viewer">Contains the OpenGL context and rendering context for viewing information</param>
		internal virtual void OnMouseUp( MouseEventArgs e, ViewerControl viewer )
		{
		}

		///	<summary>
		///	Respond to a mouse movement over current instance
		///	</summary>
		///	<param name="e">Mouse event argument</param>
		internal virtual void OnMouseMove( MouseEventArgs e )
		{
		}

		///	<summary>
		///	Respond to dragging current instance between the specified top and bottom
		///	</summary>		
		///	<param name="fTop">Y value of specified top screen coordiantes</param>
		///	<param name="fBottom">Y value of specified bottom screen coordiantes</param>
		internal virtual void OnDragged( float fTop, float fBottom )
		{
		}

		///	<summary>
		///	Update attritbutes of current instance
		///	</summary>
		public virtual void Update()
		{			
		}
		
		///	<summary>
		///	Reset 3D matrix to its intial state.
		///	In another word, apply scale and rotation vector to 3D object
		///	</summary>
		public virtual void Reset()
		{					
			// Zeroing both move vectors and the original centre puts the centre at the origin.
			this._thisMoveVectorOfCenter.Zero();
			this._lastMoveVectorOfCenter.Zero();

			this._originalCenter.Zero();
			
			// Called by any plugin that rotates, so it must also return the rotation matrix to
			// identity.
			this._pRotate.Reset();	//it is important for plugin who has rotation process
							//you need to reset rotation matrix.
			this._box = new Cube( -1, 1, -1, 1, -1, 1 );
			// The box goes back to the default cube from -1 to 1.
			this._picked = false;
		}
		

		///	<summary>
		///	Transform the specified normal vector into the global coordinate system
		///	</summary>
		///	<param name="viewer">Contains the OpenGL context and rendering context for viewing information</param>
		///	<param name="normal">Specified normal Vector</param>
		///	<returns>normal vector in global cordinate system</returns>
		protected internal Vector GetGlobalNormal( ViewerControl viewer, Vector normal)
		{
			// Both the origin and the tip of the normal are transformed and then subtracted, which
			// cancels the translation and leaves only the rotated direction.
			float [] modelMatrix = this.GetGlobalTranformation( viewer );	
			Vector origin = new Vector( 0.0F, 0.0F, 0.0F );
			
			origin = MatrixMath.Multiply( modelMatrix, origin );
			Vector vect = MatrixMath.Multiply( modelMatrix, normal);
			
			Vector result = vect - origin;
			// Unit is needed because the model-view matrix may include scaling.
			result.Unit();

			return result;
		}


		///	<summary>
		///	Discretize the specified 3D world into 2D world
		///	</summary>
		///	<param name="viewer">Contains the OpenGL context and rendering context for viewing information</param>
		///	<param name="pVector">Origin world is specified in the parameter</param>
		///	<returns>screen coordinate system</returns>
		internal Vector ProjectToWindow(ViewerControl viewer, Vector pVector )
		{
			double [] matrixModelView = new double[16];
			double [] matrixProjection = new double[16];
			int []    matrixViewport = new int[4];
			// The matrices already include this widget's transform, so pVector is given in local
			// coordinates.
			this.GetProjectionModelViewMatrix( viewer, out matrixViewport, out matrixModelView, out matrixProjection );

			double xWin, yWin, zWin;

			int nResult = GluNative.GluProject( pVector.X, pVector.Y, pVector.Z, matrixModelView, matrixProjection, matrixViewport, out xWin, out yWin, out zWin );

			// GluProject returns 0 on failure; the origin is returned then, which cannot be told
			// apart from a real origin point.
			if ( nResult == 0 )
			{
				return new Vector( 0.0F, 0.0F, 0.0F );
			}

			// OpenGL puts y = 0 at the bottom; the height subtraction turns it into screen y
			// counted from the top.
			return new Vector( (float)xWin, viewer.Viewport.Height-(float)yWin, (float)zWin );
		}

		///	<summary>
		///	Get the minimum cuboid that can contain current instance
		///	</summary>
		///	<returns>The minimum cuboid</returns>
		public virtual Cube GetExtent()
		{
			// Nothing sets the cube empty so that the first ResizeToInclude sets it to that
			// vertex.
			Cube extent;
			extent = new Cube();
			extent.Nothing();
			
			float [] matrixL =	this.GetLocalTransFormation();
			
			foreach( Entity ent in _entities )
			{
				foreach( Vector aVertex in ent.Vertices )
				{
					extent.ResizeToInclude( MatrixMath.Multiply( matrixL, aVertex ) );
				}
			}
			
			return extent;
		}


		///	<summary>
		///	Extend the specified window bounds so that they contain the projection of the extent of current instance
		///	</summary>
		///	<param name="matrixModelView">the viewing model matrix</param>
		///	<param name="matrixProjection">the projection matrix</param>
		///	<param name="matrixViewport">the viewport matrix</param>
		///	<param name="xLeft">the minimum coordinate on x-axis</param>
		///	<param name="yLeft">the minimum coordinate on y-axis</param>
		///	<param name="xRight">the maximum coordinate on x-axis</param>
		///	<param name="yRight">the maximum coordinate on y-axis</param>
		internal virtual void UpdateProjectedBounds(double[] matrixModelView, double[] matrixProjection, int[] matrixViewport, ref float xLeft, 
							                                     ref float yLeft, ref float xRight, ref float yRight)
		{
			// Projecting all eight corners is needed because after rotation or perspective any
			// corner may be the extreme on screen.
			Cube box = this.GetExtent();

			//all eight corners of the extent
			Vector[] corners = new Vector[] { box.C111(), box.C112(), box.C121(), box.C122(),
											  box.C211(), box.C212(), box.C221(), box.C222() };

			foreach( Vector corner in corners )
			{
				double xWin, yWin, zWin;
				// The GluProject result is not checked, so a failed projection still moves the
				// bounds.
				GluNative.GluProject( corner.X, corner.Y, corner.Z, matrixModelView, matrixProjection, matrixViewport, out xWin, out yWin, out zWin );
				// The bounds are only widened, never reset, so callers must start them at the
				// opposite extremes.
				if ( xWin < xLeft ) 
				{
					xLeft = (float)xWin;
				}
				if ( xWin > xRight )
				{
					xRight = (float)xWin;
				}
				
				if ( yWin < yLeft ) 
				{
					yLeft = (float)yWin;
				}
				if ( yWin > yRight )
				{
					yRight = (float)yWin;
				}
			}
		}

		///	<summary>
		///	Get the projection coordinate of current instance under a specified viewing model
		///	</summary>
		///	<param name="viewer">Contains the OpenGL context and rendering context for viewing information</param>
		///	<param name="viewport">the viewport matrix</param>
		///	<param name="modelMatrix">the viewing model matrix</param>
		///	<param name="projectionMatrix">the projection matrix</param>
		protected internal virtual void GetProjectionModelViewMatrix( ViewerControl viewer, out int[] viewport, out double[] modelMatrix, out double[] projectionMatrix)
		{
			modelMatrix = new double[16]; 
			projectionMatrix = new double[16];
			viewport = new int[4];
			
			// Rebuilds the projection and model-view of the viewer and overwrites the current
			// OpenGL matrices, so it must not run between a push and a pop of another draw.
			viewer.MakeCurrent(); 
			viewer.SetupProjection( false );
			viewer.SetupModelView();
			this.ApplyTransform(); //adapt viewing model to structure of current instance
			OpenGlNativeMethods.glGetDoublev( GL_MODELVIEW_MATRIX, modelMatrix );
			OpenGlNativeMethods.glGetDoublev( GL_PROJECTION_MATRIX, projectionMatrix );
			OpenGlNativeMethods.glGetIntegerv( GL_VIEWPORT, viewport );
		}


		///	<summary>
		///	Get the projection coordinate of current instance under a specified viewing model
		///	</summary>
		///	<param name="viewer">Contains the OpenGL context and rendering context for viewing information</param>
		///	<returns>16 floats viewing transformation matrix</returns>
		protected internal float[] GetGlobalTranformation( ViewerControl viewer )
		{
			float [] modelMatrix = new float[16];
			viewer.MakeCurrent(); 
			viewer.SetupProjection( false );
			viewer.SetupModelView();
			this.ApplyTransform(); //adapt viewing model to structure of current instance
			// The push/pop here does not undo SetupModelView or ApplyTransform; the model-view
			// matrix is left changed after the call.
			OpenGlNativeMethods.glPushMatrix();
			OpenGlNativeMethods.glGetFloatv( GL_MODELVIEW_MATRIX, modelMatrix );
			OpenGlNativeMethods.glPopMatrix();

			return modelMatrix;
		}


		///	<summary>
		///	Get the direction of the specified polygon face normal in local coordinate system
		///	</summary>
		///	<param name="face">the specified polygon face</param>
		///	<returns>vector in local coordinate system</returns>
		protected internal Vector GetLocalNormalOf( Polygon face )
		{
			// Only rotation applies to a normal; translation is left out.
			return MatrixMath.Multiply( this._pRotate.MatrixOfRotation, face.Normal );
		}


		///	<summary>
		///	Get the local transform (translation, rotation and scale) matrix of current instance
		///	</summary>
		///	<returns>16 floats local transform (translation, rotation and scale) matrix of current instance</returns>
		protected internal float[] GetLocalTransFormation()
		{
			float [] matrixL = new float[16];
			
			// Builds the same translate, rotate, back-to-centroid product as ApplyTransform; the
			// two must stay in step.
			Vector cVector = this._thisMoveVectorOfCenter + this._originalCenter;
			float [] matrixTranslation = MatrixMath.TranslationMatrix( cVector.X, cVector.Y, cVector.Z );

					///(3)旋转矩阵
			float [] matrixRotate = this._pRotate.MatrixOfRotation;

					///(6)中心回归矩阵
			cVector = this._box.Centroid();
			float [] matrixBackCenter = MatrixMath.TranslationMatrix( -cVector.X, -cVector.Y, -cVector.Z ); 

					
					///---------对关键矩阵相乘
			matrixL = MatrixMath.MultiplyMatrix( matrixTranslation, matrixRotate );
			// The centroid shift is applied last, so it acts first on the vertices.
			matrixL = MatrixMath.MultiplyMatrix( matrixL, matrixBackCenter );	

			return matrixL;
		}

		///	<summary>
		///	Convert the specified window point at the specified depth into the local coordinate system of current instance
		///	</summary>
		///	<param name="viewer">Contains the OpenGL context and rendering context for viewing information</param>
		///	<param name="pWin">Window point</param>
		///	<param name="depth">Depth of the window point</param>
		///	<returns>the unprojected point</returns>
		internal Vector UnprojectFromWindow(ViewerControl viewer, Point pWin, double depth )
		{
			double [] mvmatrix = new double[16]; 
			double [] projmatrix = new double[16];

			int [] viewport = new int[4];

			this.GetProjectionModelViewMatrix( viewer, out viewport, out mvmatrix, out projmatrix );
			
			double fX = pWin.X;
			// Screen y counts from the top; OpenGL window y counts from the bottom.
			double fY = viewer.Viewport.Height - pWin.Y;
			
			double vpX, vpY, vpZ ;
			GluNative.GluUnProject( fX, fY, depth, mvmatrix, projmatrix, viewport,
							  out vpX,out vpY,out vpZ );

			return new Vector( (float)vpX, (float)vpY, (float)vpZ );
		}
		
		/// <summary>
		/// Empty in the base class; the size is ignored.
		/// </summary>
		public virtual void Reset( Cube size )
		{
			
		}

		public virtual void SetNoAction()
		{
		}

		///	<summary>
		///	Copy the contents of the source Widget3D to current instance
		///	</summary>
		///	<param name = "source">The source instance, which is an Widget3D, to duplicate from.
		///	Cause current instance is the same class type as the source instance (Widget3D),
		///	Copy the contents of the source instance to the current instance directly
		///	Case it is not an actually instance or has not been created (constructor with parameters), some data in current instance would be cleared.</param>
		public override void Copy( VTPObject source )
		{
			base.Copy( source );
			// A source that is not a Widget3D throws an invalid cast exception here, after the
			// base has already cleared and copied the name.
			Widget3D aWidget = (Widget3D)source;
					
			// Cube is a reference type, so the box is copied and the two widgets do not share it.
			Cube box = aWidget.VirtualBox;
			_box = new Cube( box.MinimumX, box.MaximumX, box.MinimumY, box.MaximumY, box.MinimumZ, box.MaximumZ );

			// _lastMoveVectorOfCenter is not copied.
			_thisMoveVectorOfCenter = aWidget.CenterOffset;

			_originalCenter = aWidget.OriginalCenter;

			_enabled = aWidget.Enabled;
			_picked = aWidget.Picked;
			_visible = aWidget.Visible;

			_color = aWidget.Color;

			// The rotation and attribute objects are cloned so changing the copy does not change
			// the source.
			_pRotate = (Arcball)aWidget.Rotating.Clone();

			_attPolygon = (PolygonAttribute) aWidget.Attribute.Clone();
		}

		///	<summary>
		///	Clone current instance
		///	</summary>
		///	<returns>an identical instance to the current instance</returns>
		public override VTPObject Clone()
		{
			Widget3D wg = new Widget3D();
			wg.Copy( this );
			return wg;
		}

		/// <summary>
		/// Save current instance into a binary stream
		/// </summary>
		/// <param name="bw">Binary stream</param>
		public override void Save( BinaryWriter bw )
		{
			// The write order here must match the read order in Restore field by field.
			base.Save( bw );

			_box.Save( bw );			
			_thisMoveVectorOfCenter.Save( bw );			
			_originalCenter.Save( bw );

			// _lastMoveVectorOfCenter and the entities are not saved.
			bw.Write( _enabled );
			bw.Write( _picked );
			bw.Write( _visible );

			IO.VTPBinaryWriter.Write( _color, bw );

			_pRotate.Save( bw );
			_attPolygon.Save( bw );
		}

		/// <summary>
		/// Restore instance from a binary stream
		/// </summary>
		/// <param name="br">Binary stream</param>
		public override void Restore( BinaryReader br )
		{
			base.Restore( br );

			// Restoring in place means the box, rotation and attribute objects must already exist,
			// which the constructor ensures.
			_box.Restore( br );			
			_thisMoveVectorOfCenter.Restore( br );			
			_originalCenter.Restore( br );

			_enabled = br.ReadBoolean();
			_picked = br.ReadBoolean();
			_visible = br.ReadBoolean();

			_color = IO.VTPBinaryReader.ReadColor( br );

			_pRotate.Restore( br );
			_attPolygon.Restore( br );
		}


		///	<summary>
		///	The attribute object present in current instance
		///	</summary>
		[Browsable( false )]
		public PolygonAttribute Attribute
		{
			get{ return _attPolygon; }
		}

		///	<summary>
		///	The virtual box of current instance
		///	</summary>
		[Browsable( false )]
		public Cube VirtualBox
		{
			get{ return _box; }
		}

		///	<summary>
		///	The center offset of current instance
		///	</summary>
		[Browsable( false )]
		public Vector CenterOffset
		{
			get{ return _thisMoveVectorOfCenter; }
		}

		///	<summary>
		///	The rotation of current instance
		///	</summary>
		[Browsable( false )]
		 internal Rotating Rotating
		{
			get{ return _pRotate; }
		}

		///	<summary>
		///	The original center of current instance
		///	</summary>
		[Browsable( false )]
		public Vector OriginalCenter
		{
			get{ return _originalCenter; }
		}


		///	<summary>
		///	A transparency of current instance
		///	</summary>
		[Description( "The transperancy (1~255) of current instance" )]
		public virtual int Transparency
		{
			// Transparency is stored as the alpha of _color, so Color and Transparency share one
			// field.
			get{ return _color.A; }
			set
			{
				// Values are clamped to 0..255, so 300 gives 255 and -5 gives 0.
				if ( value == _color.A ) return;

				if ( value < 0 )
				{
					_color = Color.FromArgb( 0, _color.R, _color.G, _color.B );
				}
				else if ( value > 255 )
				{
					_color = Color.FromArgb( 255, _color.R, _color.G, _color.B );
				}
				else
				{
					_color = Color.FromArgb( value, _color.R, _color.G, _color.B );
				}
			}
		}

		///	<summary>
		///	A color of current instance
		///	</summary>
		[Description( "The color of current instance" )]
		public virtual Color Color
		{
			get{ return _color; }
			set
			{
				// Compares only RGB, and the setter keeps the current alpha, so setting a colour
				// never changes transparency.
				if ( _color.R == value.R && 
					       _color.G == value.G && 
					       _color.B == value.B ) return;

				_color = Color.FromArgb( _color.A, value.R, value.G, value.B );
			}
		}

		///	<summary>
		///	List of entities
		///	</summary>
		[Browsable( false )]
		List<Entity> EntityList
		{
			get{ return _entities; }
		}		

		///	<summary>
		///	A flag that determines whether the 3d object is enabled
		///	</summary>
		[Browsable( false )]
		public virtual bool Enabled
		{
			get{ return _enabled; }
			set
			{
				if ( _enabled == value ) return;

				_enabled = value; 
			}
		}

		///	<summary>
		///	A flag that deteremines whether the shape is picked.
		///	If piced, the shape is highlighted and highliged management is enabled
		///	</summary>
		[Browsable( false )]
		public bool Picked
		{
			get{ return _picked; }
			set{ _picked = value; }
		}

		///	<summary>
		///	The center of 3D widget
		///	</summary>
		[Description( "The center of 3D widget" )]
		public Vector Center
		{
			get
			{
				return GetCenter();
			}
			set
			{
				// Only the difference is added to the move vector, so after the set, GetCenter
				// returns the new value while _originalCenter stays the same.
				Vector center = GetCenter();
				Vector thisCenter = value;

				Vector thisVector = thisCenter - center;
				_thisMoveVectorOfCenter = _thisMoveVectorOfCenter + thisVector;
			}
		}

		///	<summary>
		///	The dip of axis z
		///	</summary>
		[Browsable( false )]
		[Description( "The dip of axis z" )]
		protected internal float DipZ 
		{
			get
			{
				// Needs at least six entities with the sixth one a Polygon; its normal is taken as
				// the widget's Z axis.
				return VectorHelper.ConvertFaceN2DipDirectionDip( GetLocalNormalOf( (Polygon) _entities[5] ) ).X;
			}
			set 
			{ 
				Vector dipVector = VectorHelper.ConvertFaceN2DipDirectionDip( GetLocalNormalOf( (Polygon) _entities[5] ) );
				// The result's X holds the dip and Y the dip direction.
				if ( dipVector.X == value ) return;

				dipVector.X = value;

				Vector newNormalVector = VectorHelper.ConvertDipDirectionDip2FaceN( dipVector.X, dipVector.Y, dipVector.Z );			
				Vector ZNormal = new Vector( 0, 0, 1 );
				// The new rotation turns +Z onto the target normal, which replaces any twist about
				// that axis.
				_pRotate.CurrentRotation = MatrixMath.RotationArcBetweenVectors( ZNormal, newNormalVector );	
				float [] quat = new float[16];				
				MatrixMath.SetQuaternion( ref quat, _pRotate.CurrentRotation );
				_pRotate.MatrixOfRotation = quat;
			}
		}

		/// <summary>
		/// Works like DipZ but writes the Y part, the dip direction.
		/// </summary>
		[Browsable( false )]
		[Description( "The dip direction of axis z" )]
		protected internal float DipDirectionZ 
		{
			get
			{
				return VectorHelper.ConvertFaceN2DipDirectionDip( GetLocalNormalOf( (Polygon) _entities[5] ) ).Y;
			}
			set 
			{ 
				Vector dipVector = VectorHelper.ConvertFaceN2DipDirectionDip( GetLocalNormalOf( (Polygon) _entities[5] ) );
				if ( dipVector.Y == value ) return;

				dipVector.Y = value;

				Vector newNormalVector = VectorHelper.ConvertDipDirectionDip2FaceN( dipVector.X, dipVector.Y, dipVector.Z );
				
				Vector ZNormal = new Vector( 0, 0, 1 );
				_pRotate.CurrentRotation = MatrixMath.RotationArcBetweenVectors( ZNormal, newNormalVector );
				float [] quat = new float[16];				
				MatrixMath.SetQuaternion( ref quat, _pRotate.CurrentRotation );
				_pRotate.MatrixOfRotation = quat;
			}
		}

		///	<summary>
		///	The direction of axis Z
		///	</summary>
		[Browsable( true )]
		[Description( "The direction of axis Z" )]
		public virtual Vector Normal
		{
			get
			{
				return GetLocalNormalOf( (Polygon) _entities[5] );
			}
			set
			{
				Vector vTemp = GetLocalNormalOf( (Polygon) _entities[5] );
				// Vector equality is used here as the no-change test; a value already unit length
				// avoids rebuilding the rotation.
				if ( vTemp == value ) return;

				vTemp = value;
				// The normal is scaled to unit length before the rotation arc is built, so any
				// non-zero length gives the same result.
				vTemp.Unit();
				Vector ZNormal = new Vector( 0, 0, 1 );
				_pRotate.CurrentRotation = MatrixMath.RotationArcBetweenVectors( ZNormal, vTemp );
				float [] quat = new float[16];				
				MatrixMath.SetQuaternion( ref quat, _pRotate.CurrentRotation );
				_pRotate.MatrixOfRotation = quat;
			}
		}

		///	<summary>
		///	A field that determines whether the 3d object is visible
		///	</summary>
		[Description( "Determines whether current instance is visible or not" )]
		public bool Visible
		{
			get{ return _visible; }
			set{ _visible = value; }
		}
	}
}
