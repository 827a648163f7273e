using System;
using System.IO;
using System.Drawing.Text;
using System.ComponentModel;

namespace TeldeVo
{
	///	<summary>
	///	VTPObjects can store and read themselves from a binary stream. 
	///	A VTPObject is TeldeVo's object in memory with the same concept of a frame in a TeldeVo file.
	///	</summary>
	[Serializable(), TypeConverter( typeof( VTPObjectConverter )), Description( "Expand to see attributes." )]
	public class VTPObject
	{		
		///	<summary>
		///	Version number with which objects are written to the binary stream. 
		///	</summary>
		protected static byte _currentVersion = 1;
		///	<summary>
		///	Version number with which obejects are written to the binary stream. 
		///	At the time when an object restores its data from the binary stream, the version number will also be saved for later use.
		///	</summary>
		protected static byte _restoredVersion = 1;

		///	<summary>
		///	Resume the name of current instance
		///	</summary>
		protected string _name;		

		/// <summary>
		/// If the parameters of current instance has been resumed or reset, this value should be set true.
		/// Then the current instance can reset the parameters of internel 3D object in Update event.
		/// </summary>
		protected bool _updateRequired = true;

		/// <summary>
		/// If the parameters linked 3D object of current instance has changed, 
		/// this value should be set true, and the current instance can regenrate a new 3D object in Regenerate event.
		/// </summary>
		protected bool _regenerateRequired = true;

		///	<summary>
		///	Create a new instance
		///	</summary>
		public VTPObject() { }


		///	<summary>
		///	Save current instance into a binary stream.
		///	When current instance loads from a vtp file, this member is called to write it self
		///	</summary>
		///	<param name = "bw">Target binary stream</param>
		public virtual void Save( BinaryWriter bw )
		{
			// The version byte is written first so Restore can read it before any other field;
			// every override must call the base first to keep this order.
			bw.Write( _currentVersion );

			// A null name is stored as a false flag with no string after it, so Restore can tell
			// null apart from an empty name.
			if ( _name == null )
			{
				bw.Write( false );
			}
			else
			{
				bw.Write( true );
				bw.Write( _name );
			}			
		}


		///	<summary>
		///	Restore current instance from a binary stream.
		///	When current instance load from a vtp file, this member is called to read it self.
		///	</summary>
		///	<param name = "br">Source binary stream</param>
		public virtual void Restore( BinaryReader br )
		{
			//version of current instance when restoring from a binary stream
			//this value can be used later to figure out how to restore
			_restoredVersion = br.ReadByte();		

			// The flag written by Save decides whether a string follows; when it is false, _name
			// keeps whatever value it had before Restore.
			if ( br.ReadBoolean() )
			{
				_name = br.ReadString();
			}

			// Restored data never matches the current 3D object, so both the update and the
			// regeneration are requested.
			_updateRequired = true;
			// Set through the virtual property so that overrides see the change.
			RegenerateRequired = true;
		}


		///	<summary>
		///	Clear members in current instance
		///	</summary>
		public virtual void Clear()
		{
			// Both flags are lowered here; Copy raises them again after calling Clear.
			_name = null;
			_updateRequired = false;
			RegenerateRequired = false;		
		}
		

		///	<summary>
		///	Copy the contents of the source VTPObject to current instance
		///	</summary>
		///	<param name = "source">The source instance, which is an VTPObject, to duplicate from.
		///	Case it is not an actually instance or has not been created (constructor with parameters), some data in current instance would be cleared.</param>
		public virtual void Copy( VTPObject source )
		{
			// Clear runs first, so fields the source does not supply end up reset rather than kept
			// from before.
			Clear();			
			// A null source throws here, after Clear has already emptied current instance.
			_name = source.Name;	
			_updateRequired = true;
			RegenerateRequired = true;
		}

		///	<summary>
		///	Clone current instance
		///	</summary>
		public virtual VTPObject Clone()
		{
			// Subclasses must override Clone, otherwise the copy is a plain VTPObject and loses
			// their fields.
			VTPObject s = new VTPObject();
			s.Copy( this );
			return s;
		}

		/// <summary>
		/// Only lowers the flag; overrides do the real update and should call the base last.
		/// </summary>
		public virtual void Update( ViewerControl viewer )
		{
			_updateRequired = false;
		}


		///	<summary>
		///	To generated the actual polygonal object from current instance
		///	</summary>
		///	<param name = "viewer">contains the OpenGL context and rendering context
		///	during object's generation process</param>
		internal virtual void MarkRegenerated( ViewerControl viewer )
		{
			_regenerateRequired = false;
		}

		///	<summary>
		///	Draw current instance into the OpenGL context
		///	</summary>
		///	<param name = "viewer">contains the OpenGL context and rendering context 
		///	during drawing process</param>
		internal virtual void Draw( ViewerControl viewer ) { }

		///	<summary>
		///	Validate object
		///	</summary>
		///	<returns>TRUE, if nothing is wrong</returns>
		///	<returns>FALSE, if something is wrong</returns>
		public virtual bool Validate()
		{
			return true;
		}
		
		/// <summary>
		/// If current instance is required to update the parameters of linked 3D instance, then true, else, false.
		/// Once the parameters are changed, this value should be set true;
		/// </summary>
		[Browsable( false )]		
		internal virtual bool UpdateRequired
		{
			get{ return _updateRequired; }
			set{ _updateRequired = value; }
		}

		/// <summary>
		/// If current instance is required to generate a new 3D object, then true, otherwise, false.
		/// Once the parameters of 3D object are need to be regerated, then this value should be set to true.
		/// </summary>
		[Browsable( false )]
		internal virtual bool RegenerateRequired
		{
			get{ return _regenerateRequired; }
			set{ _regenerateRequired = value; }
		}

		///	<summary>
		///	Occurs when current instance is changed because of attribute object is used to change current instance.
		///	</summary>
		///	<remarks>
		///	There are two parameters in the event method when this event is triggered.
		///	The first parameter is an instance that points to sender. This instance sent a signal to the "caller".
		///	The second paramter is the VTPObject, which contains all working parameters, will be passed to the "caller"
		///	</remarks>
		public event AttributeChangedEventHandler AttributeChanged;

		///	<summary>
		///	Fire the attribute changed signal to those listening on the AttributeChanged event
		///	</summary>
		///	<param name="e">Any event args</param>
		protected virtual void FireAttributeChangedSignal( AttributeEventArgs e )
		{
			// The null check keeps raising the event from throwing when no handler is attached.
			if (AttributeChanged != null)
			{
				AttributeChanged( this, e );
			}
		}

		///	<summary>
		///	A string that indicates current instance of VTPObject
		///	</summary>
		[Description( "The name of current insatnce" )]
		public virtual string Name 
		{
			get{return _name;}
			set{_name = value;}
		}			

		///	<summary>
		///	Type converter for VTPObject, nothing occurs in current version
		///	</summary>
		public class VTPObjectConverter : System.ComponentModel.ExpandableObjectConverter
		{
			///	<summary>
			///	Overrides the ConvertTo method of TypeConverter.			
			/// </summary>
			/// <param name = "context">Context for translating info.</param>
			/// <param name = "destinationType">Type to convert to.</param>
			/// <returns>true, if current instance is VTPObject type</returns>
			/// <returns>false,if current instance is not VTPObject type</returns>
			public override bool CanConvertTo( System.ComponentModel.ITypeDescriptorContext context, Type destinationType ) 
			{
				if ( destinationType == typeof( VTPObject ) ) 
				{
					return true;
				}

				// Always call base, otherwise things will go wrong...
				return base.CanConvertTo (context, destinationType);
			}
		

			///	<summary>
			///	Converts the given object to the type of this converter, using the specified context and culture information.
			///	</summary>
			///	<param name="context">the type descriptor current instance under</param>
			///	<param name="culture">the working culture infomation</param>
			///	<param name="value">an arbitrary object</param>
			///	<param name="destinationType">the destination (target) object</param>
			///	<returns>the base class instance containing the current instance is converted from value</returns>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{		
				if ( destinationType == typeof( string ) ) 
				{
					if ( value is VTPObject )
					{
						// An empty string keeps the property grid from showing the type name
						// beside the expandable node.
						return "";
					}
				}

				//Always call base, otherwise things will go wrong...
				return base.ConvertTo(context, culture, value, destinationType);
			}

			///	<summary>
			///	Override from TypeConverter class to determine whether or not you can convert from some other type.
			///	</summary>
			///	<returns>true for a string, otherwise the result of the base class</returns>
			public override bool CanConvertFrom( System.ComponentModel.ITypeDescriptorContext context, Type sourceType ) 
			{
				// Check for string type, we allow to convert from string
				if ( sourceType == typeof( string ) ) 
				{
					// Claims conversion from string, but ConvertFrom is not overridden, so the
					// base conversion does the work.
					return true;
				}
				// Return the base
				return base.CanConvertFrom (context, sourceType);
			}
		}
	}
}
