/*
 * Holds a parsed AMF message. The header, body and response collections are created on first
 * access, so callers never see null. The Version setter is internal, so only code in this
 * assembly, such as AMFDeserializer, can set it. The deserializer fills Headers and Bodies but
 * never touches Response.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace Faster.GameUtility
{
	/// <summary>
	/// Class used to store all headers and bodies of an AMF message
	/// </summary>
	public class AMFMessage
	{
		private ushort _version;
		private Collection<AMFHeader> _headers;
		private Collection<AMFBody> _bodies;
		private List<AMFResponse> _responses;

		public List<AMFResponse> Response
		{
			get 
			{ 
				if (_responses == null) 
				{ 
					_responses = new List<AMFResponse>(); 
				} 
				return _responses; 
			}
		}
		/// <summary>
		/// Accessor property created to backup _version field
		/// </summary>
		public ushort Version
		{
			get
			{
				return _version;
			}
			internal set
			{
				_version = value;
			}
		}
		
		/// <summary>
		/// Accessor property created to backup _headers field
		/// </summary>
		public Collection<AMFHeader> Headers
		{
			get
			{
				if( _headers == null )
				{
					_headers = new Collection<AMFHeader>();
				}
				return _headers;
			}
		}
		
		/// <summary>
		/// Accessor property created to backup _bodies field
		/// </summary>
		public Collection<AMFBody> Bodies
		{
			get
			{
				if( _bodies == null )
				{
					_bodies = new Collection<AMFBody>();
				}
				return _bodies;
			}
		}
	}
}
