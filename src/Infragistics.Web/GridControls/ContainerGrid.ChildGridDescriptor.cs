/*
 * Holds five strings (hash key, type, name, id and a props string) that describe one child grid so
 * it can be rebuilt on the client. Each value sits in one ObjectBase slot, numbered 0 to 4, and
 * any slot that was never set reads back as an empty string.
 */
using System;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.Shared;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Holder for "minimal" values for a ContainerGrid that help us recreate it on the client.
	/// </summary>
	internal class DescriptorObject : ObjectBase
	{
		public DescriptorObject( string hashKey, string type, string id, string name, string props )
		{
			this.HashKey = hashKey;
			this.Type = type;
			this.Name = name;
			this.Id = id;
			this.Props = props;
		}

		/// <summary>
		/// Reports five slots, one for each property below, indices 0 to 4.
		/// </summary>
		protected override int PropCount
		{
			get
			{
				return 5;
			}
		}

		public string HashKey
		{
			get
			{
				return GetValue<string>( 0, string.Empty );
			}
			set
			{
				SetValue( 0, value );
			}
		}

		public string Type
		{
			get
			{
				return GetValue<string>( 1, string.Empty );
			}
			set
			{
				SetValue( 1, value );
			}			
		}

		public string Name
		{
			get
			{
				return GetValue<string>( 2, string.Empty );
			}
			set
			{
				SetValue( 2, value );
			}						
		}

		public string Id
		{
			get
			{
				return GetValue<string>( 3, string.Empty );
			}
			set
			{
				SetValue( 3, value );
			}									
		}

		public string Props
		{
			get
			{
				return GetValue<string>( 4, string.Empty );
			}
			set
			{
				SetValue( 4, value );
			}									
		}
	}
}
