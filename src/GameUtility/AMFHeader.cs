/*
 * Holds one AMF header's name, required flag and decoded value, as AMFDeserializer builds them
 * from the stream.
 */
namespace Faster.GameUtility
{
	/// <summary>
	/// Class used to store AMF headers
	/// </summary>
	public class AMFHeader
	{
		private string _key;
		/// <summary>
		/// Mirrors the boolean read right after the header name.
		/// </summary>
		private bool _required;
		/// <summary>
		/// May be null for Null, Undefined, AMF3 or unknown type markers, or any decoded value such
		/// as a Hashtable, ArrayList or reconstituted object.
		/// </summary>
		private object _data;
		
		/// <summary>
		/// Accessor property created to backup _key field
		/// </summary>
		public string Key
		{
			get
			{
				return _key;
			}
			set
			{
				_key = value;
			}
		}
		
		/// <summary>
		/// Accessor property created to backup _required field
		/// </summary>
		public bool Required
		{
			get
			{
				return _required;
			}
			set
			{
				_required = value;
			}
		}
		
		/// <summary>
		/// Accessor property created to backup _data field
		/// </summary>
		public object Data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
			}
		}
		
		/// <summary>
		/// Constructor used to set fields 
		/// </summary>
		/// <param name="key"></param>
		/// <param name="required"></param>
		/// <param name="data"></param>
		public AMFHeader(string key, bool required, object data)
		{
			_key = key;
			_required = required;
			_data = data;
		}
	}
}
