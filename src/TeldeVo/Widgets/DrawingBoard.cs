using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using Core;
using TeldeVo.Geometry;
using TeldeVo.Entities;
using TeldeVo.Utilities;

namespace TeldeVo.Widgets
{
    /// <summary>
    /// Flat board widget held as a six-face box whose two z faces coincide. Face index i is used
    /// the same way throughout: 0/1 are min/max X, 2/3 are min/max Y and 4/5 are min/max Z. The
    /// same index selects the entity, the clip equation row, the axis line and the slots of the
    /// per-face move arrays.
    /// </summary>
    [Serializable]
    public class DrawingBoard : Widget3D
    {
        public enum actionType { None, Resize, Rotate, Slide, Move, RotateAroundX, 
                                 RotateAroundY, RotateAroundZ, DrawPolyline, 
                                 InsertVertex, DeleteVertex, MoveVertex };

        #region control variables

        private float _vertexSize;

        // Default action on DrawingBoard is Drag in x,-x,y,-y and nothing in 
        // z, that is xy plane
        protected actionType _action;

        // profile size of clips after moveing along axis
        private float[] _positionOfClipsAtAxis;

        // How many length this frame object moves along axis
        private float[] _thisMoveAlongAxis;

        // Directional line and axis lable
        private bool _showAxis;
        private bool _showTrackLine;
        private LineAttribute _attAxis;
        private List<Line> _axisLines;

        private LineAttribute _attLine;
        private Line _tracking;

        #endregion

        private int _pickedID;

        // The region outside the clips are clipped
        protected Double[,] _equationOfClips;

        /// <summary>
        /// The move along axis of left up corner, which affect lable viewport too.
        /// </summary>
        private float[] _lastMoveAlongAxis;
        /// <summary>
        /// The point shown when mouse down
        /// </summary>
        private float[] _startPoint;
        private float[] _endPoint;

        // The polyline used to draw contour
        private List<Vector> _polyline;
        private Vector _trackpoint;
        private bool _polylineClosed;

        /// <summary>
        /// Move vertex _polyline[_index]
        /// </summary>
        private int _index;

        public DrawingBoard()
		{
            _attAxis = new LineAttribute();
            _attLine = new LineAttribute();

            _entities.Add(new Quad());
            _entities.Add(new Quad());
            _entities.Add(new Quad());
            _entities.Add(new Quad());
            _entities.Add(new Quad());
            _entities.Add(new Quad());

			_axisLines = new List<Line>();
            for( int i=0; i<6; i++ )
            {
                _axisLines.Add(new Line());
            }

			_showAxis = true;

            _tracking = new Line();
            _showTrackLine = true;

			// Box of this widget ( _entities ) are always the same
			//	   while clips are several (related to distances to origin of the box) times
			//	   as large as the box

            // Create default drawing board in x-y plane
            _box = new Cube( -5.0f, 5.0f, -5.0f, 5.0f, 0.0f, 0.0f );

			_originalCenter = _box.Centroid();

            // Position of each side relative to the original center
            _positionOfClipsAtAxis = new float[6];
            // These are face offsets from the centre. Offset plus centre plus total move gives the
            // face coordinate, and Adjust depends on this.
            _positionOfClipsAtAxis[0] = _box.MinimumX - _originalCenter.X;
            _positionOfClipsAtAxis[1] = _box.MaximumX - _originalCenter.X;
            _positionOfClipsAtAxis[2] = _box.MinimumY - _originalCenter.Y;
            _positionOfClipsAtAxis[3] = _box.MaximumY - _originalCenter.Y;
            _positionOfClipsAtAxis[4] = _box.MinimumZ - _originalCenter.Z;
            _positionOfClipsAtAxis[5] = _box.MaximumZ - _originalCenter.Z;

			_equationOfClips = new Double[6, 4];

			_thisMoveAlongAxis = new float[6];
			_lastMoveAlongAxis = new float[6];

			_startPoint = new float[2];
			_endPoint = new float[2];
			_pRotate = new Arcball();

            _polyline = new List<Vector>();
            _polylineClosed = false;

            _pickedID = -1;

            _vertexSize = 5;

            Transparency = 50;
            Color = Color.Blue;
        }

        public DrawingBoard(float xMin, float xMax, float yMin, float yMax, float z)
        {
            _attPolygon = new PolygonAttribute();
            _attAxis = new LineAttribute();
            _attLine = new LineAttribute();

            _entities.Add(new Quad());
            _entities.Add(new Quad());
            _entities.Add(new Quad());
            _entities.Add(new Quad());
            _entities.Add(new Quad());
            _entities.Add(new Quad());

            _axisLines = new List<Line>();
            for (int i = 0; i < 6; i++)
            {
                _axisLines.Add(new Line());
            }

            _showAxis = true;

            _tracking = new Line();
            _showTrackLine = false;

            // Box of this widget ( _entities ) are always the same
            //	   while clips are several (related to distances to origin of the box) times
            //	   as large as the box

            // Create default drawing board in x-y plane
            _box = new Cube(xMin, xMax, yMin, yMax, z, z);

            _originalCenter = _box.Centroid();

            // Position of each side relative to the original center
            _positionOfClipsAtAxis = new float[6];
            _positionOfClipsAtAxis[0] = _box.MinimumX - _originalCenter.X;
            _positionOfClipsAtAxis[1] = _box.MaximumX - _originalCenter.X;
            _positionOfClipsAtAxis[2] = _box.MinimumY - _originalCenter.Y;
            _positionOfClipsAtAxis[3] = _box.MaximumY - _originalCenter.Y;
            _positionOfClipsAtAxis[4] = _box.MinimumZ - _originalCenter.Z;
            _positionOfClipsAtAxis[5] = _box.MaximumZ - _originalCenter.Z;

            _equationOfClips = new Double[6, 4];

            _thisMoveAlongAxis = new float[6];
            _lastMoveAlongAxis = new float[6];

            _startPoint = new float[2];
            _endPoint = new float[2];
            _pRotate = new Arcball();

            _polyline = new List<Vector>();
            _polylineClosed = false;

            _pickedID = -1;

            _vertexSize = 5;

            Transparency = 50;
            Color = Color.Blue;
        }

        #region virtual functions
        
        /// <summary>
        /// Implement mouse left button down event
        /// </summary>
        /// <param name="a_evt">mouse event</param>
        /// <param name="a_vpc">view port controller</param>
        internal override void OnMouseDown( MouseEventArgs a_evt, ViewerControl a_vpc )
        {
            _startPoint[0] = a_evt.X;
            _startPoint[1] = a_evt.Y;

            // Clear the pick on every press. The loop below sets it again from the entities'
            // Picked flags.
            _pickedID = -1;

            // Retrieve which plane is picked if any
            int entityIndex=0;
            foreach( Entity e in _entities )
            {
                // If this clip plane is picked, it should be one of xyz plus/nonus clip planes
                if( e.Picked )
                {
                    // Both sides of a thin board can be picked at once, so no break here
                    _pickedID = entityIndex;
                } // End of if
                entityIndex++;
            } // End of foreach

            // Decide what should be done with the newly chosen clip plane
            switch( _action )
            {
                // Drag, Rorate and Clip should be done to a picked clip plane                
                case actionType.Resize:
                case actionType.Slide:

                    if(_pickedID==-1) // if no plane is selected, find one nearest to mouse
                    {
                        // SelectPlane picks the face whose projected midpoint is nearest the
                        // mouse, so a resize or slide still has a face even when nothing was hit.
                        _pickedID = SelectPlane( a_evt, a_vpc ); // recalculate _pickedID
                        _entities[_pickedID].Picked = true; // Set mode to pick
                    }
                    
                    CreateTrackLine( a_evt, a_vpc );

                    _showTrackLine = true;
                    
                    // Snapshot the offsets when the button goes down. Resize and Slide do not
                    // advance _startPoint, so every mouse up measures from the drag start and adds
                    // to this snapshot instead of piling up steps.
                    _lastMoveVectorOfCenter = _thisMoveVectorOfCenter;
                    Array.Copy(_thisMoveAlongAxis, _lastMoveAlongAxis, 6);
                    break;

                case actionType.Rotate:
                    if( _pickedID==-1 )
                    {
                        return;
                    }
                    break;
                // A vertex is added only when the click ray hits the board.
                case actionType.DrawPolyline:
                    if(a_evt.Button==MouseButtons.Left)
                    {    
                        Vector v = base.GetLocalSurfaceIntersection(a_vpc, new Point(a_evt.X, a_evt.Y), _pickedID);
                        if(v.IsValid())
                            _polyline.Add(v);
                    }
                    break;

                case actionType.InsertVertex:
                    {
                        if (a_evt.Button == MouseButtons.Left)
                        {
                            Vector v = base.GetLocalSurfaceIntersection(a_vpc, new Point(a_evt.X, a_evt.Y), _pickedID);
                            if(!v.IsValid())
                                return;

                            // Find the nearest pair of vertex to v and insert v into their middle
                            int count = _polyline.Count;
                            // Inserting between vertices needs at least two of them.
                            if(count<=1)
                                return;

                            float dist = float.PositiveInfinity;
                            float currentDist = 0;
                            int index = 0;

                            for (int ii = 0; ii < count; ii++)
                            {
                                // The last pass measures the wrapping edge from the last vertex
                                // back to the first. If it is nearest, the point is inserted at
                                // the end.
                                if(ii==count-1)
                                {
                                    currentDist = MathConstants.DistanceToLine(_polyline[count-1], _polyline[0], v);
                                }
                                else
                                {
                                    currentDist = MathConstants.DistanceToLine(_polyline[ii], _polyline[ii + 1], v);
                                }

                                if (dist > currentDist)
                                {
                                    dist = currentDist;
                                    index = ii;
                                }
                            }

                            // Insert after the start vertex of the nearest edge, so it lands
                            // between that edge's two ends.
                            _polyline.Insert(index + 1, v);
                        }
                    }
                    break;

                case actionType.MoveVertex:
                    {
                        if (a_evt.Button == MouseButtons.Left)
                        {
                            Vector v = base.GetLocalSurfaceIntersection(a_vpc, new Point(a_evt.X, a_evt.Y), _pickedID);
                            if (!v.IsValid())
                                return;

                            // Find nearest vertex to v to move
                            if(_polyline.Count<=0)
                                return;

                            float dist = float.PositiveInfinity;
                            float currentDist = 0;
                            int index = 0;

                            for (int ii=0; ii<_polyline.Count; ii++)
                            {
                                currentDist = (_polyline[ii] - v).Mag();
                                if(dist>currentDist)
                                {
                                    dist = currentDist;
                                    index = ii;
                                }
                            }
                            _index = index;
                            // The nearest vertex jumps to the click at once and is remembered for
                            // the mouse up.
                            _polyline[_index] = v;
                        }
                    }
                    break;

                case actionType.DeleteVertex:
                    {
                        if (a_evt.Button == MouseButtons.Left)
                        {
                            Vector v = GetLocalSurfaceIntersection(a_vpc, new Point(a_evt.X, a_evt.Y), _pickedID);
                            if (!v.IsValid())
                                return;

                            // Find nearest vertex to v to delete
                            if (_polyline.Count <= 0)
                                return;

                            float dist = float.PositiveInfinity;
                            float currentDist = 0;
                            int index = 0;

                            for (int ii = 0; ii < _polyline.Count; ii++)
                            {
                                currentDist = (_polyline[ii] - v).Mag();
                                if (dist > currentDist)
                                {
                                    dist = currentDist;
                                    index = ii;
                                }
                            }
                            // The nearest vertex to the click is removed. The list may become
                            // empty.
                            _polyline.RemoveAt(index);
                        }
                    }
                    break;
                default: break;
            } // End of action

			base.OnMouseDown( a_evt, a_vpc );
        }

        /// <summary>
        /// Implement mouse left button up event
        /// </summary>
        /// <param name="a_evt">mouse event</param>
        /// <param name="a_vpc">view port controller</param>
		internal override void OnMouseUp( MouseEventArgs a_evt, ViewerControl a_vpc )
		{

            if ( a_evt.Button == MouseButtons.None ) // For contour drawing, when mouse is moved without button down
            {
                if ( _action == actionType.DrawPolyline )
                {
                    // Entity 4 is the minimum-Z face. With no button held, the point under the
                    // cursor becomes the rubber-band end of the polyline being drawn.
                    _trackpoint = base.GetLocalSurfaceIntersection( a_vpc, new Point( a_evt.X, a_evt.Y ), 4 );
                }
            }

			// A value of -1 means no face is picked. OnMouseMove sets this value, so any
			// face-based action stops here.
			if( _pickedID==-1 )
			{
				return;
			}
      
			_endPoint[0] = a_evt.X ;
			_endPoint[1] = a_evt.Y ;

            // Resize the box
            if ( _action == actionType.Resize )
			{
				// Currently only plus/nonus clip planes can take this action
    			if(_pickedID==4 || _pickedID==5)
				{
					return;
				}

				// Get global normal of this face
				Vector newNormal = GetGlobalNormal( a_vpc, (_entities[_pickedID] as Polygon).Normal );

				_endPoint[0] = a_evt.X;
				_endPoint[1] = a_evt.Y;

				// Get center point
				Vector origPoint = GetCenter();

				// Get viewpoint of _center
				Vector vp = a_vpc.WorldToScreenCoord(origPoint);

				Point startPoint = new Point();
				Point endPoint = new Point();

				startPoint.X = (int)_startPoint[0];
				startPoint.Y = (int)_startPoint[1];
				endPoint.X = (int)_endPoint[0];
				endPoint.Y = (int)_endPoint[1];

				Vector lastV = a_vpc.ScreenToWorldCoord(startPoint, vp.Z);
				Vector currV = a_vpc.ScreenToWorldCoord(endPoint, vp.Z);
				Vector diff = currV - lastV;

				// Get move distance along this axis (say x)
				if( Math.Abs(newNormal.X) < 0.0001f && Math.Abs(newNormal.Y) < 0.0001f )
				{
					_thisMoveAlongAxis[_pickedID] = 0.0f;
				}
				else
				{
					// The larger screen component of the face normal decides which mouse axis
					// gives the sign. The size always comes from the view-space drag length.
					if( Math.Abs( newNormal.X ) > Math.Abs( newNormal.Y ) )
					{
						// direction
						_thisMoveAlongAxis[_pickedID] = diff.Mag();
						
						// Adjust the direction of movement
						if(_pickedID==0 || _pickedID==2 || _pickedID==4)
						{
							if( (-(_endPoint[0]-_startPoint[0]) < 0 && newNormal.X>0) ||
								(-(_endPoint[0]-_startPoint[0]) > 0 && newNormal.X<0) )
							{
								_thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
							}
						}
						else
						{
							if( (-(_endPoint[0]-_startPoint[0]) > 0 && newNormal.X>0) ||
								(-(_endPoint[0]-_startPoint[0]) < 0 && newNormal.X<0) )
							{
								_thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
							}
						}
					}
					
					if( Math.Abs( newNormal.Y ) > Math.Abs( newNormal.X ) )
					{
						_thisMoveAlongAxis[_pickedID] = diff.Mag();

						if(_pickedID==0 || _pickedID==2 || _pickedID==4)
						{
							if( (-(_startPoint[1]-_endPoint[1]) < 0 && newNormal.Y>0) ||
								(-(_startPoint[1]-_endPoint[1]) > 0 && newNormal.Y<0) )
							{
								_thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
							}
						}
						else
						{
							if( (-(_startPoint[1]-_endPoint[1]) > 0 && newNormal.Y>0) ||
								(-(_startPoint[1]-_endPoint[1]) < 0 && newNormal.Y<0) )
							{
								_thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
							}
						}
					}
				}

				// Adjust move along _pickedID,
				double newPosition;
				switch (_pickedID)
				{
				    // Each case stops a face from passing the opposite face. At most this
				    // collapses the box to zero size on that axis. Example: min X is -5 and a drag
				    // of +12 would give 7, which is at least MaximumX 5, so the step is cut to 10
				    // and the face lands on 5.
				    case 0:
						newPosition = _positionOfClipsAtAxis[_pickedID] + _originalCenter.X + _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
						if( newPosition >= _box.MaximumX)
						{
							_thisMoveAlongAxis[_pickedID] = _box.MaximumX - (_positionOfClipsAtAxis[_pickedID] + _originalCenter.X + _lastMoveAlongAxis[_pickedID]);
						}
						break;
				    case 1:
						newPosition = _positionOfClipsAtAxis[_pickedID] + _originalCenter.X + _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
						if( newPosition <= _box.MinimumX)
						{
							_thisMoveAlongAxis[_pickedID] = _box.MinimumX - (_positionOfClipsAtAxis[_pickedID] + _originalCenter.X + _lastMoveAlongAxis[_pickedID]);
						}
						break;
				    case 2:
						newPosition = _positionOfClipsAtAxis[_pickedID] + _originalCenter.Y + _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
						if( newPosition >= _box.MaximumY)
						{
							_thisMoveAlongAxis[_pickedID] = _box.MaximumY - (_positionOfClipsAtAxis[_pickedID] + _originalCenter.Y + _lastMoveAlongAxis[_pickedID]);
						}
						break;
				    case 3:
						newPosition = _positionOfClipsAtAxis[_pickedID] + _originalCenter.Y + _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
						if( newPosition <= _box.MinimumY)
						{
							_thisMoveAlongAxis[_pickedID] = _box.MinimumY - (_positionOfClipsAtAxis[_pickedID] + _originalCenter.Y + _lastMoveAlongAxis[_pickedID]);
						}
						break;
				    case 4:
						newPosition = _positionOfClipsAtAxis[_pickedID] + _originalCenter.Z + _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
						if( newPosition >= _box.MaximumZ)
						{
							_thisMoveAlongAxis[_pickedID] = _box.MaximumZ - (_positionOfClipsAtAxis[_pickedID] + _originalCenter.Z + _lastMoveAlongAxis[_pickedID]);
						}
						break;
				    case 5:
						newPosition = _positionOfClipsAtAxis[_pickedID] + _originalCenter.Z + _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
						if( newPosition <= _box.MinimumZ)
						{
							_thisMoveAlongAxis[_pickedID] = _box.MinimumZ - (_positionOfClipsAtAxis[_pickedID] + _originalCenter.Z + _lastMoveAlongAxis[_pickedID]);
						}
						break;
				    default:
						break;
				} // End of _pickedID switch

				// The new normal of this plane can now represent the new position
				// of the box.
				Vector possibleNormal = new Vector();

				// diff means move vector of (a+b)/2
				if ( (_pickedID == 0) || (_pickedID == 1) ) // x planes
				{
					possibleNormal = GetLocalNormalOf( (_entities[1] as Polygon) );
				}
				if ( (_pickedID == 2) || (_pickedID == 3) ) // y planes
				{
					possibleNormal = GetLocalNormalOf( (_entities[3] as Polygon) );
				}
				if ( (_pickedID == 4) || (_pickedID == 5) ) // z planes
				{
					possibleNormal = GetLocalNormalOf( (_entities[5] as Polygon) );
				}

				// Only one face moves, so the centre shifts by half the face's travel. Example:
				// face 1 moves +2, the width grows by 2 and the centre moves by 1.
				possibleNormal.X = _thisMoveAlongAxis[_pickedID] * possibleNormal.X/2;
				possibleNormal.Y = _thisMoveAlongAxis[_pickedID] * possibleNormal.Y/2;
				possibleNormal.Z = _thisMoveAlongAxis[_pickedID] * possibleNormal.Z/2;

				// From here on the slot holds the total offset of the face from its starting
				// position, not just this drag's part, because Adjust adds it directly. Example:
				// box -5..5, face 1 dragged +2 with last 0 gives MaximumX = 5 + 0 + 2 = 7.
				_thisMoveAlongAxis[_pickedID] = _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
				
				_thisMoveVectorOfCenter = possibleNormal + _lastMoveVectorOfCenter;


				// Adjust size and update _box
				Adjust();
                Update();
			}

   
            // Slide box
            if( _action == actionType.Slide )
			{
				// Get global normal of this face
				Vector newNormal = GetGlobalNormal( a_vpc, (_entities[_pickedID] as Polygon).Normal );

				_endPoint[0] = a_evt.X;
				_endPoint[1] = a_evt.Y;

				// Get center point
				Vector origPoint = GetCenter();

				// Get viewpoint of _center
				Vector vp = a_vpc.WorldToScreenCoord(origPoint);

				Point startPoint = new Point();
				Point endPoint = new Point();

				startPoint.X = (int)_startPoint[0];
				startPoint.Y = (int)_startPoint[1];
				endPoint.X = (int)_endPoint[0];
				endPoint.Y = (int)_endPoint[1];

				Vector lastV = a_vpc.ScreenToWorldCoord(startPoint, vp.Z);
				Vector currV = a_vpc.ScreenToWorldCoord(endPoint, vp.Z);
				Vector diff = currV - lastV;

				// Get move distance along this axis (say x)
				if( Math.Abs(newNormal.X) < 0.0001f && Math.Abs(newNormal.Y) < 0.0001f )
				{
					_thisMoveAlongAxis[_pickedID] = 0.0f;
				}
				else
				{
					if( Math.Abs( newNormal.X ) > Math.Abs( newNormal.Y ) )
					{
						// direction
						_thisMoveAlongAxis[_pickedID] = diff.Mag();
						
						// Adjust the direction of movement
						if(_pickedID==0 || _pickedID==2 || _pickedID==4)
						{
							if( (-(_endPoint[0]-_startPoint[0]) < 0 && newNormal.X>0) ||
								(-(_endPoint[0]-_startPoint[0]) > 0 && newNormal.X<0) )
							{
								_thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
							}
						}
						else
						{
							if( (-(_endPoint[0]-_startPoint[0]) > 0 && newNormal.X>0) ||
								(-(_endPoint[0]-_startPoint[0]) < 0 && newNormal.X<0) )
							{
								_thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
							}
						}
					}
					
					if( Math.Abs( newNormal.Y ) > Math.Abs( newNormal.X ) )
					{
						_thisMoveAlongAxis[_pickedID] = diff.Mag();

						if(_pickedID==0 || _pickedID==2 || _pickedID==4)
						{
							if( (-(_startPoint[1]-_endPoint[1]) < 0 && newNormal.Y>0) ||
								(-(_startPoint[1]-_endPoint[1]) > 0 && newNormal.Y<0) )
							{
								_thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
							}
						}
						else
						{
							if( (-(_startPoint[1]-_endPoint[1]) > 0 && newNormal.Y>0) ||
								(-(_startPoint[1]-_endPoint[1]) < 0 && newNormal.Y<0) )
							{
								_thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
							}
						}
					}
				}

				// The new normal of this plane can now represent the new position
				// of the box.
				Vector possibleNormal = new Vector();

				// diff means move vector of (a+b)/2
				if ( (_pickedID == 0) || (_pickedID == 1) ) // x planes
				{
					possibleNormal = GetLocalNormalOf( (_entities[1] as Polygon) );
				}
				if ( (_pickedID == 2) || (_pickedID == 3) ) // y planes
				{
					possibleNormal = GetLocalNormalOf( (_entities[3] as Polygon) );
				}
				if ( (_pickedID == 4) || (_pickedID == 5) ) // z planes
				{
					possibleNormal = GetLocalNormalOf( (_entities[5] as Polygon) );
				}

				// Slide moves both faces of the axis, so the centre moves by the full distance
				// rather than half.
				possibleNormal.X = _thisMoveAlongAxis[_pickedID] * possibleNormal.X;
				possibleNormal.Y = _thisMoveAlongAxis[_pickedID] * possibleNormal.Y;
				possibleNormal.Z = _thisMoveAlongAxis[_pickedID] * possibleNormal.Z;

				_thisMoveVectorOfCenter = possibleNormal + _lastMoveVectorOfCenter;
                // The opposite face gets the same step on top of its own snapshot, so the width
                // along that axis is kept while sliding.
                if (_pickedID == 0 ) { _thisMoveAlongAxis[1] = _lastMoveAlongAxis[1] + _thisMoveAlongAxis[0]; }
                if (_pickedID == 1 ) { _thisMoveAlongAxis[0] = _lastMoveAlongAxis[0] + _thisMoveAlongAxis[1]; }

                if (_pickedID == 2 ) { _thisMoveAlongAxis[3] = _lastMoveAlongAxis[3] + _thisMoveAlongAxis[2]; }
                if (_pickedID == 3 ) { _thisMoveAlongAxis[2] = _lastMoveAlongAxis[2] + _thisMoveAlongAxis[3]; }

                if (_pickedID == 4 ) { _thisMoveAlongAxis[5] = _lastMoveAlongAxis[5] + _thisMoveAlongAxis[4]; }
                if (_pickedID == 5 ) { _thisMoveAlongAxis[4] = _lastMoveAlongAxis[4] + _thisMoveAlongAxis[5]; }

				_thisMoveAlongAxis[_pickedID] = _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
				

				// Adjust size and update _box
				Adjust();
                Update();
			}//END_IF_Moving_BOX
			
            // Rotate box
            if( _action == actionType.Rotate )
			{
				// Make a sphere centered at centroid of this box
				Vector newCenter = _box.Centroid();

				SphereWithTexture s = new SphereWithTexture( newCenter, _box.MaxSize() );

				Vector lastCoord = base.GetLocalSurfaceIntersection( a_vpc, 
						 new Point( (int)_startPoint[0], (int)_startPoint[1] ), 
						 s );

				if( !lastCoord.IsValid() ) return;

                Vector moveVector1 = lastCoord - newCenter;

				Vector currCoord = base.GetLocalSurfaceIntersection( a_vpc, 
						new Point( (int)_endPoint[0], (int)_endPoint[1] ), 
						s );
				if( !currCoord.IsValid() ) return;

				Vector moveVector2 = currCoord - newCenter;

				Vector cross = moveVector1 & moveVector2;

				// AngleBetweenTwoVectors gives an unsigned angle. The sign is set below from the
				// cross product.
				double angle = Vector.AngleBetweenTwoVectors( moveVector2, moveVector1 )*180.0/Math.PI ;
				
				_pRotate.Rotate( (float)angle, cross );	
				
				// Advance the start point so the next mouse up rotates only by the new increment.
				Array.Copy( _endPoint, _startPoint, 2 );
			}// End of rotating
            
            // Move box
            else if( _action == actionType.Move )
            {
                _endPoint[0] = a_evt.X;
                _endPoint[1] = a_evt.Y;

                Vector v = GetSurfaceIntersection(a_vpc, new Point(a_evt.X, a_evt.Y), _pickedID);
                Vector vp = a_vpc.WorldToScreenCoord(v);

                Point startPoint = new Point();
                Point endPoint = new Point();

                startPoint.X = (int)_startPoint[0];
                startPoint.Y = (int)_startPoint[1];
                endPoint.X = (int)_endPoint[0];
                endPoint.Y = (int)_endPoint[1];

                Vector lastV = a_vpc.ScreenToWorldCoord(startPoint, vp.Z);
                Vector currV = a_vpc.ScreenToWorldCoord(endPoint, vp.Z);

                Vector diff = currV - lastV;

                _thisMoveVectorOfCenter = _thisMoveVectorOfCenter + diff;

                // Move is incremental too: the start point follows the mouse after each step.
                _startPoint[0] = _endPoint[0];
                _startPoint[1] = _endPoint[1];
            }

            else if( _action == actionType.RotateAroundX )
            {
				// Normal of the x face
				Vector normal = (_entities[0] as Polygon).Normal;

                // Intersection at mouse down point
                Vector intersection = base.GetLocalSurfaceIntersection(a_vpc, new Point((int)_startPoint[0], (int)_startPoint[1]), _pickedID);

                // Intersection must be on this face
                Plane p = new Plane( normal, intersection ) ;
				
                Vector currCoord = p.IntersectWith( a_vpc, new Point( (int)_endPoint[0], (int)_endPoint[1] ), this );

				if( !currCoord.IsValid() ) return;

                // Center point on the rotation axis
				Vector localCenter = _box.Centroid();
				// The rotation centre is the box centroid moved into the plane through the
				// mouse-down point that is perpendicular to X, so both vectors lie in that plane.
				localCenter.X = intersection.X;

                // vector to mouse down point
                Vector moveVector1 = intersection - localCenter;

                // vector to moveto point
				Vector moveVector2 = currCoord - localCenter;

				// Now start calculating angle
				double angle = Vector.AngleBetweenTwoVectors( moveVector2, moveVector1 )*180.0/Math.PI ;

				// The cross product dotted with the face normal is positive for a turn one way
				// round the normal and negative for the other. That sign becomes the sign of the
				// angle.
				float sign = (moveVector1 & moveVector2) | normal;
				if (sign > 0)
				{
					angle = Math.Abs(angle);
				}
				else
				{
					angle = -Math.Abs(angle);
				}

                _pRotate.Rotate((float)angle, normal);

				Array.Copy( _endPoint, _startPoint, 2 );
            }

            else if( _action == actionType.RotateAroundY )
			{
				// Choose normal of this face
				Vector normal = (_entities[2]as Polygon).Normal;

                // Intersection at mouse down point
                Vector intersection = base.GetLocalSurfaceIntersection(a_vpc, new Point((int)_startPoint[0], (int)_startPoint[1]), _pickedID);

                // Intersection must be on this face
                Plane p = new Plane(normal, intersection);

                Vector currCoord = p.IntersectWith(a_vpc, new Point((int)_endPoint[0], (int)_endPoint[1]), this);

				if( !currCoord.IsValid() ) return;

                // Center point on the rotation axis
				Vector localCenter = _box.Centroid();
                localCenter.Y = intersection.Y;

                // vector to mouse down point
				Vector moveVector1 = intersection - localCenter;

                // vector to moveto point
				Vector moveVector2 = currCoord - localCenter;

				// Now start calculating angle
				double angle = Vector.AngleBetweenTwoVectors( moveVector2, moveVector1 )*180.0/Math.PI ;

				// The same signed cross-product test as for X gives the sign of the angle.
				float sign = (moveVector1 & moveVector2) | normal;
				if(sign>0)
				{
					angle = Math.Abs(angle);
				}
				else
				{
					angle = -Math.Abs(angle);
				}

				_pRotate.Rotate( (float)angle, (_entities[2] as Polygon).Normal );	
				
				Array.Copy( _endPoint, _startPoint, 2 );
			}
			
			else if( _action == actionType.RotateAroundZ )
			{
				// _startPoint and _endPoint are screen coordinate
				Vector lastCoord = base.GetLocalSurfaceIntersection(a_vpc, 
								   new Point( (int)_startPoint[0], (int)_startPoint[1] ),
								   _pickedID);
				
                Vector currCoord = base.GetLocalSurfaceIntersection(a_vpc,
                                    new Point((int)_endPoint[0], (int)_endPoint[1]),
                                    _pickedID);

				// The sign of the angle follows the direction of the cross product
				// of both vectors along the face normal
                Vector center = _entities[4].GetCenter(); // local center

                Vector fromCenterToLast = lastCoord - center;
				
                Vector fromCenterToCurr = currCoord - center;
				
				double angle = Vector.AngleBetweenTwoVectors(fromCenterToCurr, fromCenterToLast)*180.0/Math.PI ;
				
				Vector normal = (_entities[4] as Polygon).Normal;

				float sign = (fromCenterToLast & fromCenterToCurr) | normal;
				if(sign > 0)
				{
					angle = Math.Abs(angle);
				}
				else
				{
					angle = -Math.Abs(angle);
				}

				_pRotate.Rotate( (float)angle, (_entities[4] as Polygon).Normal );	

				Array.Copy( _endPoint, _startPoint, 2 );
			}

            else if ( _action == actionType.MoveVertex)
            {
                if (a_evt.Button == MouseButtons.Left)
                {
                    // Drop the vertex chosen on mouse down at the release point when it is valid, as
                    // on mouse down.
                    Vector v = GetLocalSurfaceIntersection(a_vpc, new Point(a_evt.X, a_evt.Y), _pickedID);
                    if (v.IsValid())
                        _polyline[_index] = v;
                }
            }
		} // End of mouse up

        /// <summary>
        /// Clear the picked state of all faces
        /// </summary>
        /// <param name="a_evt">Mouse event</param>
        internal override void OnMouseMove( MouseEventArgs a_evt )
		{
            foreach (Entity e in _entities)
            {
                e.Picked = false;
            }

            _showTrackLine = false;
            _pickedID = -1; // to tell OnMouseUp nothing is selected

			base.OnMouseMove( a_evt );
		}

        #endregion
        #region local method


        /// <summary>
        /// Set size of the box
        /// </summary>
        /// <param name="xMin">minimum x</param>
        /// <param name="xMax">maximum x</param>
        /// <param name="yMin">minimum y</param> 
        /// <param name="yMax">maximum y</param>
        /// <param name="zMin">minimum z</param> 
        /// <param name="zMax">maximum z</param>
        protected void SetSize(float xMin, float xMax,
                               float yMin, float yMax,
                               float zMin, float zMax)
		{
            _box.MaximumX = xMax;
            _box.MinimumX = xMin;

            _box.MaximumY = yMax;
            _box.MinimumY = yMin;

            _box.MaximumZ = zMax;
            _box.MinimumZ = zMin;

			_originalCenter = _box.Centroid();

			// Position of each side relative to the original center
			_positionOfClipsAtAxis[ 0 ] = _box.MinimumX - _originalCenter.X ;
            _positionOfClipsAtAxis[ 1 ] = _box.MaximumX - _originalCenter.X ;
            _positionOfClipsAtAxis[ 2 ] = _box.MinimumY - _originalCenter.Y ;
            _positionOfClipsAtAxis[ 3 ] = _box.MaximumY - _originalCenter.Y ;
            _positionOfClipsAtAxis[ 4 ] = _box.MinimumZ - _originalCenter.Z ;
            _positionOfClipsAtAxis[ 5 ] = _box.MaximumZ - _originalCenter.Z ;

			Update();
		}// End of SetSize

        /// <summary>
        /// set no action
        /// </summary>
		public override void SetNoAction()
		{
            _action = actionType.None;
		}

        /// <summary>
        /// Reset drawing board with given cube.
        /// </summary>
        /// <param name="size">Cube will be the size of the drawing board</param>
        public override void Reset( Cube size)
        {
            Reset();
            _box = size;
            // The given cube is flattened onto its centroid Z, so the board always has zero
            // thickness.
            _box.MinimumZ = _box.MaximumZ = size.Centroid().Z;

            // Offsets are recomputed against the new centre, so totals cleared by Reset() start
            // again from zero.
            _originalCenter = _box.Centroid();
            _positionOfClipsAtAxis[0] = _box.MinimumX - _originalCenter.X;
            _positionOfClipsAtAxis[1] = _box.MaximumX - _originalCenter.X;
            _positionOfClipsAtAxis[2] = _box.MinimumY - _originalCenter.Y;
            _positionOfClipsAtAxis[3] = _box.MaximumY - _originalCenter.Y;
            _positionOfClipsAtAxis[4] = _box.MinimumZ - _originalCenter.Z;
            _positionOfClipsAtAxis[5] = _box.MaximumZ - _originalCenter.Z;

            Update();
        }

        /// <summary>
        /// Calculate and update size.
        /// </summary>
		private void Adjust()
		{
            // Each face is rebuilt as offset + original centre + total move. For this to hold, the
            // move slots must hold totals.
            _box.MaximumX = _positionOfClipsAtAxis[1] + _originalCenter.X + _thisMoveAlongAxis[1 ];
            _box.MinimumX = _positionOfClipsAtAxis[0] + _originalCenter.X + _thisMoveAlongAxis[0 ];
            _box.MaximumY = _positionOfClipsAtAxis[3] + _originalCenter.Y + _thisMoveAlongAxis[3 ];
            _box.MinimumY = _positionOfClipsAtAxis[2] + _originalCenter.Y + _thisMoveAlongAxis[2 ];
            _box.MaximumZ = _positionOfClipsAtAxis[5] + _originalCenter.Z + _thisMoveAlongAxis[5 ];
            _box.MinimumZ = _positionOfClipsAtAxis[4] + _originalCenter.Z + _thisMoveAlongAxis[4 ];
		}

		public override void Reset()
		{
            base.Reset();

			_thisMoveAlongAxis = new float[6];
			_lastMoveAlongAxis = new float[6];

			_startPoint = new float[2];
			_endPoint = new float[2];
			_pRotate.Reset();
			_lastMoveVectorOfCenter.Zero();
			_thisMoveVectorOfCenter.Zero();
            _action = actionType.None;

            // Reset also discards the drawn polyline and its closed flag.
            _polyline.Clear();
            _polylineClosed = false;
		}

        internal override void OnDragged(float a_gx, float a_gy)
        {
            _pRotate.MouseRotationAlone((int)a_gx, (int)a_gy);
            base.OnDragged(a_gx, a_gy);
        }

        /// <summary>
        /// Update the drawing board. No matter what has been done to the drawing board, 
        /// call update to update location and shape data of the drawing board.
        /// e.g. drag, rotate, set size etc. update does not update the screen.
        /// </summary>
        public override void Update()
        {
			// Each axis line reaches beyond its face by half of the largest box size.
			float asize = _box.MaxSize()/2;

            // Local coordinate for centroid
            Vector center = _box.Centroid();

            float len_x = _box.Width() / 2;
            float len_y = _box.Height() / 2;
            float len_z = _box.Depth() / 2;

			// All these lines start from the same point whiles each are parallel
			// to axis
            for (int ii = 0; ii < 6; ii++)
            {
                // Both ends start at the centroid. Each line then changes only its own axis
                // coordinate, so it lies on a line through the centre parallel to that axis.
                _axisLines[ii].Vertices[0] = center;
                _axisLines[ii].Vertices[1] = center;
            }

            // Order of vertices of these faces control the order of points drawn, thus color drawn
            (_entities[0] as Polygon).Vertices[3] = new Vector(_box.MinimumX, _box.MaximumY, _box.MinimumZ);
            (_entities[0] as Polygon).Vertices[2] = new Vector(_box.MinimumX, _box.MaximumY, _box.MaximumZ);
            (_entities[0] as Polygon).Vertices[1] = new Vector(_box.MinimumX, _box.MinimumY, _box.MaximumZ);
            (_entities[0] as Polygon).Vertices[0] = new Vector(_box.MinimumX, _box.MinimumY, _box.MinimumZ);
            (_entities[0] as Polygon).Normal = new Vector(-1.0f, 0.0f, 0.0f);         
            _axisLines[0].Vertices[0].X = center.X - len_x;
            _axisLines[0].Vertices[1].X = _axisLines[0].Vertices[0].X - asize;
			
			// xp
			_equationOfClips[0, 0] = 1.0;
			_equationOfClips[0, 1] = 0.0;
			_equationOfClips[0, 2] = 0.0;
			_equationOfClips[0, 3] = - _box.MinimumX;

			// Order of vertices of these faces control the order of points drawn, thus color drawn
            (_entities[1] as Polygon).Vertices[0] = new Vector(_box.MaximumX, _box.MaximumY, _box.MinimumZ);
            (_entities[1] as Polygon).Vertices[1] = new Vector(_box.MaximumX, _box.MaximumY, _box.MaximumZ);
            (_entities[1] as Polygon).Vertices[2] = new Vector(_box.MaximumX, _box.MinimumY, _box.MaximumZ);
            (_entities[1] as Polygon).Vertices[3] = new Vector(_box.MaximumX, _box.MinimumY, _box.MinimumZ);
            (_entities[1] as Polygon).Normal = new Vector(1.0f, 0.0f, 0.0f); 
			_axisLines[1].Vertices[0].X = center.X + len_x;
            _axisLines[1].Vertices[1].X = _axisLines[1].Vertices[0].X + asize;

			// xn
			_equationOfClips[1, 0] = -1.0;
			_equationOfClips[1, 1] = 0.0;
			_equationOfClips[1, 2] = 0.0;
			_equationOfClips[1, 3] = _box.MaximumX;


			// Order of vertices of these faces control the order of points drawn, thus color drawn
            (_entities[2] as Polygon).Vertices[3] = new Vector(_box.MinimumX, _box.MinimumY, _box.MaximumZ);
            (_entities[2] as Polygon).Vertices[2] = new Vector(_box.MaximumX, _box.MinimumY, _box.MaximumZ);
            (_entities[2] as Polygon).Vertices[1] = new Vector(_box.MaximumX, _box.MinimumY, _box.MinimumZ);
            (_entities[2] as Polygon).Vertices[0] = new Vector(_box.MinimumX, _box.MinimumY, _box.MinimumZ);
            (_entities[2] as Polygon).Normal = new Vector(0.0f, -1.0f, 0.0f);
			_axisLines[2].Vertices[0].Y = center.Y - len_y;
            _axisLines[2].Vertices[1].Y = _axisLines[2].Vertices[0].Y - asize;

			// yp
			_equationOfClips[2, 0] = 0.0;
			_equationOfClips[2, 1] = 1.0;
			_equationOfClips[2, 2] = 0.0;
			_equationOfClips[2, 3] = - _box.MinimumY;

			// Order of vertices of these faces control the order of points drawn, thus color drawn
            (_entities[3] as Polygon).Vertices[0] = new Vector(_box.MinimumX, _box.MaximumY, _box.MaximumZ);
            (_entities[3] as Polygon).Vertices[1] = new Vector(_box.MaximumX, _box.MaximumY, _box.MaximumZ);
            (_entities[3] as Polygon).Vertices[2] = new Vector(_box.MaximumX, _box.MaximumY, _box.MinimumZ);
            (_entities[3] as Polygon).Vertices[3] = new Vector(_box.MinimumX, _box.MaximumY, _box.MinimumZ);
            (_entities[3] as Polygon).Normal = new Vector(0.0f, 1.0f, 0.0f);
			_axisLines[3].Vertices[0].Y = center.Y + len_y;
            _axisLines[3].Vertices[1].Y = _axisLines[3].Vertices[0].Y + asize;

			// yn
			_equationOfClips[3, 0] = 0.0;
			_equationOfClips[3, 1] = -1.0;
			_equationOfClips[3, 2] = 0.0;
			_equationOfClips[3, 3] = _box.MaximumY;

			// Order of vertices of these faces control the order of points drawn, thus color drawn
            (_entities[4] as Polygon).Vertices[0] = new Vector(_box.MinimumX, _box.MaximumY, _box.MinimumZ);
            (_entities[4] as Polygon).Vertices[1] = new Vector(_box.MaximumX, _box.MaximumY, _box.MinimumZ);
            (_entities[4] as Polygon).Vertices[2] = new Vector(_box.MaximumX, _box.MinimumY, _box.MinimumZ);
            (_entities[4] as Polygon).Vertices[3] = new Vector(_box.MinimumX, _box.MinimumY, _box.MinimumZ);

            (_entities[4] as Polygon).Update(null);

			_axisLines[4].Vertices[0].Z = center.Z - len_z;
            _axisLines[4].Vertices[1].Z = _axisLines[4].Vertices[0].Z - asize;

			// zp
			_equationOfClips[4, 0] = 0.0;
			_equationOfClips[4, 1] = 0.0;
			_equationOfClips[4, 2] = 1.0;
			_equationOfClips[4, 3] = - _box.MinimumZ;

			// Order of vertices of these faces control the order of points drawn, thus color drawn
            (_entities[5] as Polygon).Vertices[3] = new Vector(_box.MinimumX, _box.MaximumY, _box.MaximumZ);
            (_entities[5] as Polygon).Vertices[2] = new Vector(_box.MaximumX, _box.MaximumY, _box.MaximumZ);
            (_entities[5] as Polygon).Vertices[1] = new Vector(_box.MaximumX, _box.MinimumY, _box.MaximumZ);
            (_entities[5] as Polygon).Vertices[0] = new Vector(_box.MinimumX, _box.MinimumY, _box.MaximumZ);

            (_entities[5] as Polygon).Update(null);

			_axisLines[5].Vertices[0].Z = center.Z + len_z;
            _axisLines[5].Vertices[1].Z = _axisLines[5].Vertices[0].Z + asize;

			// zn
			_equationOfClips[5, 0] = 0.0;
			_equationOfClips[5, 1] = 0.0;
			_equationOfClips[5, 2] = -1.0;
			_equationOfClips[5, 3] = _box.MaximumZ;
		}// End of Update

        internal override void Draw(ViewerControl a_vpc)
        {
            base.Draw(a_vpc);

            OpenGlNativeMethods.glPushMatrix();

            ApplyTransform();

			float avp = Math.Min( a_vpc.Viewport.Width, a_vpc.Viewport.Height);
			SizeF csiz = new SizeF( avp, avp );
			// The label font is scaled against a square the size of the shorter viewport side.
			TextEntity label = new TextEntity(new Font( FontFamily.GenericSerif,12,FontStyle.Regular),Color.Black, ResourceHolder.GetFunctionLetter(1) );

            if (_showAxis)
            {
			    _attLine.Style = DashStyle.Dash;

			    int index = 0;
			    foreach( Line l in _axisLines )
			    {
				    Vector normal = GetGlobalNormal(a_vpc, (_entities[index] as Polygon).Normal);

                    OpenGlNativeMethods.glColor3ub(_attLine.Color.R, _attLine.Color.G, _attLine.Color.B);         

				    // An axis whose face normal points away from the viewer (global z < 0) is
				    // drawn dashed. The other axes are drawn solid.
				    if( normal.Z < 0)
				    {
					    OpenGlNativeMethods.glEnable(OpenGlNativeMethods.GL_LINE_STIPPLE);
                        OpenGlNativeMethods.glLineWidth(_attLine.Width);

                        OpenGlNativeMethods.glLineStipple(_attLine.Factor, _attLine.Pattern);

					    l.Draw(a_vpc);

						OpenGlNativeMethods.glDisable(OpenGlNativeMethods.GL_LINE_STIPPLE);
				    }
				    else
				    {
					    l.Draw(a_vpc);
				    }
				    index++;
			    }
                a_vpc.DrawText(_axisLines[0].Vertices[1],
                   ResourceHolder.GetFunctionLetter(4),
                   label.GetFont(csiz), true /*facing*/);
                a_vpc.DrawText(_axisLines[1].Vertices[1],
                   ResourceHolder.GetFunctionLetter(9),
                   label.GetFont(csiz), true /*facing*/);
                a_vpc.DrawText(_axisLines[2].Vertices[1],
                   ResourceHolder.GetFunctionLetter(14),
                   label.GetFont(csiz), true /*facing*/);
                a_vpc.DrawText(_axisLines[3].Vertices[1],
                   ResourceHolder.GetFunctionLetter(19),
                   label.GetFont(csiz), true /*facing*/);
                a_vpc.DrawText(_axisLines[4].Vertices[1],
                   ResourceHolder.GetFunctionLetter(24),
                   label.GetFont(csiz), true /*facing*/);
                a_vpc.DrawText(_axisLines[5].Vertices[1],
                   ResourceHolder.GetFunctionLetter(29),
                   label.GetFont(csiz), true /*facing*/);
            } // End of _showAxis
            label.Font.Dispose();

            if(_showTrackLine)
            {
                a_vpc.DrawLine(_tracking);
            }

            DrawDrawnPolyline();

            OpenGlNativeMethods.glPopMatrix();
        }

        /// <summary>
        /// Projects both face midpoints of the picked axis to the window so that the line follows
        /// that axis on screen.
        /// </summary>
        protected void CreateTrackLine(MouseEventArgs e, ViewerControl viewer)
        {
            // track a line point from center point
            Vector loc = new Vector(), loc1 = new Vector();

            // For x
            if (_pickedID == 0 || _pickedID == 1)
            {
                loc = new Vector(_box.MinimumX, (_box.MinimumY + _box.MaximumY) / 2, (_box.MinimumZ + _box.MaximumZ) / 2);
                
                loc = ProjectToWindow(viewer, loc);

                loc1 = new Vector(_box.MaximumX, (_box.MinimumY + _box.MaximumY) / 2, (_box.MinimumZ + _box.MaximumZ) / 2);

                loc1 = ProjectToWindow(viewer, loc1);
            }
            // For y
            if (_pickedID == 2 || _pickedID == 3)
            {
                loc = new Vector((_box.MinimumX + _box.MaximumX) / 2, _box.MinimumY, (_box.MinimumZ + _box.MaximumZ) / 2);
                loc = ProjectToWindow(viewer, loc);

                loc1 = new Vector((_box.MinimumX + _box.MaximumX) / 2, _box.MaximumY, (_box.MinimumZ + _box.MaximumZ) / 2);
                loc1 = ProjectToWindow(viewer, loc1);
            }
            // For Z
            if (_pickedID == 4 || _pickedID == 5)
            {
                loc = new Vector((_box.MinimumX + _box.MaximumX) / 2, (_box.MinimumY + _box.MaximumY) / 2, _box.MinimumZ);
                loc = ProjectToWindow(viewer, loc);

                loc1 = new Vector((_box.MinimumX + _box.MaximumX) / 2, (_box.MinimumY + _box.MaximumY) / 2, _box.MaximumZ);
                loc1 = ProjectToWindow(viewer, loc1);
            }

            // The track line goes through the mouse with the screen slope of the picked axis and
            // spans the whole viewport width. When the projected axis is vertical the slope is
            // undefined, so a vertical line through the mouse is used instead.
            if (loc1.X != loc.X)
            {
                float k = (loc1.Y - loc.Y) / (loc1.X - loc.X);

                _tracking.Vertices[0] = new Vector(0.0f, viewer.Viewport.Height - e.Y + e.X * k, viewer.ZFront);
                _tracking.Vertices[1] = new Vector(viewer.Viewport.Width, viewer.Viewport.Height - (viewer.Viewport.Width - e.X) * k - e.Y, viewer.ZFront);
            }
            else
            {
                _tracking.Vertices[0] = new Vector(e.X, 0, viewer.ZFront);
                _tracking.Vertices[1] = new Vector(e.X, viewer.Viewport.Height, viewer.ZFront);
            }
        }// END_createTrackLine

        /// <summary>
        /// Select one intersection plane, by given screen coordinates
        /// </summary>
        /// <param name="e">Mouse event</param>
        /// <param name="viewer">Viewpoint controller</param>
        /// <returns></returns>
        protected int SelectPlane(MouseEventArgs e, ViewerControl viewer)
        {
            Vector pt = new Vector(), cent = new Vector();
            float dist, minDist = float.PositiveInfinity;
            int selectID = -1;

            // X
            pt.X = _box.MinimumX;
            pt.Y = (_box.MinimumY + _box.MaximumY) / 2;
            pt.Z = (_box.MinimumZ + _box.MaximumZ) / 2;
            cent = ProjectToWindow(viewer, pt);
            dist = (float)Math.Sqrt((e.X - cent.X) * (e.X - cent.X) + (e.Y - cent.Y) * (e.Y - cent.Y));
            if (dist < minDist)
            {
                minDist = dist;
                selectID = 0;
            }

            pt.X = _box.MaximumX;
            pt.Y = (_box.MinimumY + _box.MaximumY) / 2;
            pt.Z = (_box.MinimumZ + _box.MaximumZ) / 2;
            cent = ProjectToWindow(viewer, pt);
            dist = (float)Math.Sqrt((e.X - cent.X) * (e.X - cent.X) + (e.Y - cent.Y) * (e.Y - cent.Y));
            if (dist < minDist)
            {
                minDist = dist;
                selectID = 1;
            }

            // Y
            pt.X = (_box.MinimumX + _box.MaximumX) / 2;
            pt.Y = _box.MinimumY;
            pt.Z = (_box.MinimumZ + _box.MaximumZ) / 2;
            cent = ProjectToWindow(viewer, pt);
            dist = (float)Math.Sqrt((e.X - cent.X) * (e.X - cent.X) + (e.Y - cent.Y) * (e.Y - cent.Y));
            if (dist < minDist)
            {
                minDist = dist;
                selectID = 2;
            }

            pt.X = (_box.MinimumX + _box.MaximumX) / 2;
            pt.Y = _box.MaximumY;
            pt.Z = (_box.MinimumZ + _box.MaximumZ) / 2;
            cent = ProjectToWindow(viewer, pt);
            dist = (float)Math.Sqrt((e.X - cent.X) * (e.X - cent.X) + (e.Y - cent.Y) * (e.Y - cent.Y));
            if (dist < minDist)
            {
                minDist = dist;
                selectID = 3;
            }

            // Z
            pt.X = (_box.MinimumX + _box.MaximumX) / 2;
            pt.Y = (_box.MinimumY + _box.MaximumY) / 2;
            pt.Z = _box.MinimumZ;
            cent = ProjectToWindow(viewer, pt);
            dist = (float)Math.Sqrt((e.X - cent.X) * (e.X - cent.X) + (e.Y - cent.Y) * (e.Y - cent.Y));
            if (dist < minDist)
            {
                minDist = dist;
                selectID = 4;
            }

            pt.X = (_box.MinimumX + _box.MaximumX) / 2;
            pt.Y = (_box.MinimumY + _box.MaximumY) / 2;
            pt.Z = _box.MaximumZ;
            cent = ProjectToWindow(viewer, pt);
            dist = (float)Math.Sqrt((e.X - cent.X) * (e.X - cent.X) + (e.Y - cent.Y) * (e.Y - cent.Y));
            if (dist < minDist)
            {
                minDist = dist;
                selectID = 5;
            }

            return selectID;
        }// END_selectPlane

        /// <summary>
        /// Get normal of the board in global coordinates
        /// </summary>
        /// <returns></returns>
        private Vector CalculateGlobalNormalOf()
        {
            // Get normal in local coordinate and convert it to a global one
            return VectorHelper.LocalToGlobal(GetLocalNormalOf( (_entities[5] as Polygon) ));
        }

        /// <summary>
        /// Get the plane currently holding this object
        /// </summary>
        /// <returns>the plane holding this object</returns>
        public Quad GetBoardPlane()
        {
            Quad p = new Quad();
            // The max-Z face is copied, not shared, before being moved into global space.
            p.Copy(_entities[5]);

			p.ApplyTransformation(base.GetLocalTransFormation());

            return p;
        }

        public void RotateGlobal(float angle, Vector axis)
        {
            // The inverse of the local transform maps the global axis into local space.
            // Subtracting the image of the origin removes the translation, leaving a direction,
            // which is then normalised.
            float[] mat = MatrixMath.Invert(base.GetLocalTransFormation());

            Vector newV = MatrixMath.Multiply(mat, axis);
            Vector zeroV = MatrixMath.Multiply(mat, new Vector(0, 0, 0));

            newV -= zeroV;
            newV.Unit();
            base._pRotate.Rotate(angle, newV);
        }

        public void RotateLocal(float angle, Vector axis)
        {
            _pRotate.Rotate( angle, axis );
        }

        /// <summary>
        /// Move along negative x axis
        /// </summary>
        /// <param name="dx">distance to travel</param>
        public void MoveNegativeX(float dx)
        {
			// A negative move is limited to the current width, so the face cannot pass the
			// opposite side.
			if(dx<0) // if move negative
			{
				if(_box.Width()<-dx) // if move too much
				{
					dx = -_box.Width(); 
				}
			}
			
			// make vector for translate
			Vector diff = GetLocalNormalOf((_entities[1] as Polygon));
			// Half the distance along the face-1 normal, because only one face moves and the
			// centre shifts by half.
			diff.X = dx*diff.X/2;
			diff.Y = dx*diff.Y/2;
			diff.Z = dx*diff.Z/2;

			_thisMoveVectorOfCenter -= diff;
			
			// initiate _thisMoveAlongAxis
			_thisMoveAlongAxis[0] = _thisMoveAlongAxis[0] - dx;

			// Adjust size and update _box
			Adjust();
            Update();
		}
        public void MovePositiveX(float dx)
        {
			if(dx<0) // if move negative
			{
				if(_box.Width()<-dx) // if move too much
				{
					dx = -_box.Width(); 
				}
			}
			
			// make vector for translate
			Vector diff = GetLocalNormalOf((_entities[1] as Polygon));
			diff.X = dx*diff.X/2;
			diff.Y = dx*diff.Y/2;
			diff.Z = dx*diff.Z/2;

			_thisMoveVectorOfCenter += diff;
			
			// initiate _thisMoveAlongAxis
			_thisMoveAlongAxis[1] = _thisMoveAlongAxis[1] + dx;

			// Adjust size and update _box
			Adjust();
            Update();
        }

        /// <summary>
        /// Move along negative y axis
        /// </summary>
        /// <param name="dy">positive distance to travel</param>
        public void MoveNegativeY(float dy)
        {
			if(dy<0) // if move negative
			{
				if(_box.Height()<-dy) // if move too much
				{
					dy = -_box.Height(); 
				}
			}
			
			// make vector for translate
			Vector diff = GetLocalNormalOf((_entities[3] as Polygon));
			diff.X = dy*diff.X/2;
			diff.Y = dy*diff.Y/2;
			diff.Z = dy*diff.Z/2;

			_thisMoveVectorOfCenter -= diff;
			
			// initiate _thisMoveAlongAxis
			_thisMoveAlongAxis[2] = _thisMoveAlongAxis[2] - dy;

			// Adjust size and update _box
			Adjust();
            Update();
        }

        /// <summary>
        /// Move alone positive y axis
        /// </summary>
        /// <param name="dy">positive distance to travel</param>
        public void MovePositiveY(float dy)
        {
			if(dy<0) // if move negative
			{
				if(_box.Height()<-dy) // if move too much
				{
					dy = -_box.Height(); 
				}
			}
			
			// make vector for translate
			Vector diff = GetLocalNormalOf((_entities[3] as Polygon));
			diff.X = dy*diff.X/2;
			diff.Y = dy*diff.Y/2;
			diff.Z = dy*diff.Z/2;

			_thisMoveVectorOfCenter += diff;
			
			// initiate _thisMoveAlongAxis
			_thisMoveAlongAxis[3] = _thisMoveAlongAxis[3] + dy;

			// Adjust size and update _box
			Adjust();
            Update();
        }

        /// <summary>
        /// Move along z axis
        /// </summary>
        /// <param name="dz"> positive distance to travel</param>
        public void MoveAlongZ(float dz)
        {
			// make vector for translate
			Vector diff = GetLocalNormalOf((_entities[5] as Polygon));
			// Both z faces move by the full distance, so the board keeps zero thickness and the
			// centre moves the whole way.
			diff.X = dz * diff.X;
			diff.Y = dz * diff.Y;
			diff.Z = dz * diff.Z;

			_thisMoveVectorOfCenter += diff;
			
			// initiate _thisMoveAlongAxis for zn
			_thisMoveAlongAxis[4] = _thisMoveAlongAxis[4] + dz;

			// initiate _thisMoveAlongAxis for zp
			_thisMoveAlongAxis[5] = _thisMoveAlongAxis[5] + dz;

			// Adjust size and update _box
			Adjust();
            Update();
        }

        /// <summary>
        /// Rotate around x axis
        /// </summary>
        /// <param name="angle">angle of rotation</param>
        public void RotateAroundLocalX(float angle)
        {
            RotateLocal( angle, new Vector( 1.0f,0.0f,0.0f ));
        }

        /// <summary>
        /// Rotate around y axis
        /// </summary>
        /// <param name="angle">angle of rotation</param>
        public void RotateAroundLocalY(float angle)
        {
            RotateLocal( angle, new Vector(0.0f,1.0f,0.0f ));
        }

        /// <summary>
        /// Rotate around z axis
        /// </summary>
        /// <param name="angle">angle of rotation</param>
        public void RotateAroundLocalZ(float angle)
        {
            RotateLocal( angle, new Vector(0.0f,0.0f,1.0f ));
        }

        private void DrawDrawnPolyline()
        {
            // With no vertices nothing is drawn, including the rubber band.
            if (_polyline.Count < 1)
                return;

            switch (_action)
            {
                case actionType.DrawPolyline:
                    // While drawing, the strip ends at the tracked cursor point, so the segment
                    // under construction follows the mouse.
                    OpenGlNativeMethods.glBegin(OpenGlNativeMethods.GL_LINE_STRIP);
                    foreach (Vector v in _polyline)
                    {
                        OpenGlNativeMethods.glVertex3f(v.X, v.Y, v.Z);
                    }
                    OpenGlNativeMethods.glVertex3fv(ref _trackpoint);
                    OpenGlNativeMethods.glEnd();

                    break;
                default:
                    // A closed polyline is drawn as a loop, so the last and first vertices are
                    // joined without storing a duplicate vertex.
                    if (_polylineClosed)
                    {
                        OpenGlNativeMethods.glBegin(OpenGlNativeMethods.GL_LINE_LOOP);
                        foreach (Vector v in _polyline)
                        {
                            OpenGlNativeMethods.glVertex3f(v.X, v.Y, v.Z);
                        }
                        OpenGlNativeMethods.glEnd();
                    }
                    else
                    {
                        OpenGlNativeMethods.glBegin(OpenGlNativeMethods.GL_LINE_STRIP);
                        foreach (Vector v in _polyline)
                        {
                            OpenGlNativeMethods.glVertex3f(v.X, v.Y, v.Z);
                        }
                        OpenGlNativeMethods.glEnd();
                    }

                    break;
            }

            // Vertices are also drawn as points at _vertexSize so that they can be seen and aimed
            // at for editing.
            OpenGlNativeMethods.glPointSize(_vertexSize);
            OpenGlNativeMethods.glBegin(OpenGlNativeMethods.GL_POINTS);
            foreach (Vector v in _polyline)
            {
                OpenGlNativeMethods.glVertex3f(v.X, v.Y, v.Z);
            }
            OpenGlNativeMethods.glEnd();
        }

        /// <summary>
        /// Get local vertices that are draw manually
        /// </summary>
        /// <returns>If no vertex, return null</returns>
        public Vector[] GetDrawnLocalVertices()
        {
            // Returns null on an empty list. Copy checks for this.
            if(_polyline.Count==0)
                return null;

            return _polyline.ToArray();
        }

        public Polyline GetDrawnPolyline()
        {
            // A single vertex is not a polyline, so null is returned.
            if (_polyline.Count < 2)
                return null ;

            Polyline p = new Polyline();
            float[] trans = GetLocalTransFormation();

            // Convert local coordinates to glob and add to Polyline
            foreach (Vector v in _polyline)
            {
                // Vertices are stored in board-local coordinates. The result is in global
                // coordinates after the board's transform.
                p.AddVertex(MatrixMath.Multiply(trans, v));
            }
            p.Closed = PolylineClosed;

            return p;
        }

        public void StartDraw(actionType action)
        {
            _action = action;
        }

        public Entity EndDraw()
        {
            _action = actionType.None;
            // The polyline is cleared whatever the result, so fewer than two vertices are
            // discarded and null is returned.
            Polyline p = GetDrawnPolyline();

            _polyline.Clear();
            return p;
        }

        #region interface functions for VTObject.
        public override void Clear()
        {
            base.Clear();
            Reset();
            
            _polyline.Clear();
        }

        public override void Copy(VTPObject source)
        {
            base.Copy(source);

            DrawingBoard dd = source as DrawingBoard;

            _action = dd.Action;
            // The arrays are copied, so this board and the source do not share them.
            _thisMoveAlongAxis = (float[])dd.MovesAlongAxis.Clone();
            _positionOfClipsAtAxis = (float[])dd.SidePostions.Clone();
            _showAxis = dd.ShowAxis;
            _showTrackLine = dd.ShowTrackLine;
            _attLine = dd.TrackLineProperty.Clone() as LineAttribute;
            _attAxis = dd.AxisProperty.Clone() as LineAttribute;
            Vector[] vertices = dd.GetDrawnLocalVertices();
            if (vertices != null)
            {
                foreach (Vector v in vertices)
                    _polyline.Add(v);
            }
            _polylineClosed = dd.PolylineClosed;

            Update();
        }

        public override VTPObject Clone()
        {
            // Clone builds a default board and overwrites it through Copy.
            DrawingBoard dd = new DrawingBoard();
            dd.Copy(this);
            return dd;
        }
        /// <summary>
        /// To save data
        /// </summary>
        /// <param name="bw">File stream</param>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);

            // Twelve floats are written in the order offsets, then totals. Restore reads them back
            // in exactly this order.
            foreach (double d in _positionOfClipsAtAxis)
            {
                bw.Write((float)d);
            }

            foreach (double d in _thisMoveAlongAxis)
            {
                bw.Write((float)d);
            }

            bw.Write((int)_action);
            bw.Write(_showAxis);
            bw.Write(_showTrackLine);

            _attLine.Save(bw);
            _attAxis.Save(bw);

            // The count is written first so that Restore knows how many vectors to read.
            bw.Write(_polyline.Count);
            foreach (Vector v in _polyline)
            {
                v.Save(bw);
            }
            bw.Write(_polylineClosed);
        }
        /// <summary>
        /// To restore data
        /// </summary>
        /// <param name="br">File stream</param>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);

            for (int ii = 0; ii < 6; ii++)
            {
                _positionOfClipsAtAxis[ii] = br.ReadSingle();
            }
            for (int ii = 0; ii < 6; ii++)
            {
                _thisMoveAlongAxis[ii] = br.ReadSingle();
            }

            _action = (actionType)br.ReadInt32();
            _showAxis = br.ReadBoolean();
            _showTrackLine = br.ReadBoolean();

            _attLine.Restore(br);
            _attAxis.Restore(br);

            int count = br.ReadInt32();
            // Restored vertices are appended to any vertices already in the list.
            for(int ii=0; ii<count; ii++)
            {
                Vector v = new Vector();
                v.Restore(br);
                _polyline.Add(v);
            }
            _polylineClosed = br.ReadBoolean();

            // Update rebuilds faces, axis lines and clip equations from _box. The offsets and
            // totals are restored but do not reach _box here.
            Update();
        }
        #endregion
        [Browsable(false)]
        public LineAttribute TrackLineProperty
        {
            get { return _attLine; }
        }

        [Browsable(false)]
        public LineAttribute AxisProperty
        {
            get { return _attAxis; }
        }

        [Browsable(false)]
        public float[] SidePostions
        {
            get { return _positionOfClipsAtAxis; }
        }

        [Browsable(false)]
        public float[] MovesAlongAxis
        {
            get { return _thisMoveAlongAxis; }
        }

        [Description("The action type that is taken on drawing board")]
        public actionType Action
        {
            get { return _action; }
            set { _action = value; }
        }

        [Category("Show/Hide"),
        Description("Determines whether axis is shown or not")]
        public bool ShowAxis
        {
            get { return _showAxis; }
            set 
            {
                if(_showAxis!=value)
                {
                    _showAxis = value;
                }
            }
        }

        [Category("Show/Hide"),
        Description("Determines whether tracking line is shown or not"),
        Browsable(false)]
        public bool ShowTrackLine
        {
            get { return _showTrackLine; }
            set 
            {
                if(_showTrackLine!=value)
                {
                    _showTrackLine = value;
                }
            }
        }

        [Category("Size"),
        Description("The width of drawing board in x direction of attached UCS")]
        public float Width
        {
            get { return _box.Width(); }
            set
            {
                if (_box.Width() != value)
                {
                    // A negative width is raised to zero.
                    if (value < 0.0f)
                        value = 0.0f;

                    // Add or remove space area from both sides.
                    // Move along each negative axis and positive axis
                    float dx = (value - _box.Width()) / 2;

                    _thisMoveAlongAxis[0] -= dx;

                    // initiate _thisMoveAlongAxis
                    _thisMoveAlongAxis[1] += dx;

                    // Adjust size and update _box
                    Adjust();
                    Update();
                }
            }
        }

        [Category("Size"),
        Description("The height of drawing board in y direction of attached UCS")]
        public float Height
        {
            get { return _box.Height(); }
            set
            {
                if (_box.Height() != value)
                {
                    if (value < 0.0f)
                        value = 0.0f;

                    // Add or remove space area from both sides.
                    // Move along each negative axis and positive axis
                    float dy = (value - _box.Height()) / 2;

                    _thisMoveAlongAxis[2] -= dy;

                    // initiate _thisMoveAlongAxis
                    _thisMoveAlongAxis[3] += dy;

                    // Adjust size and update _box
                    Adjust();
                    Update();
                }
            }
        }

        [Description("Determines whether the drawn polyline is closed or not")]
        public bool PolylineClosed
        {
            get { return _polylineClosed; }
            set { _polylineClosed = value; }
        }
        #endregion
    }// END of class DrawingBoard
}
