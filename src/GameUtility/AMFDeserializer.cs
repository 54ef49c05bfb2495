/*
 * Reads an AMF0 message from a stream into an AMFMessage: the version, then the headers, then the
 * bodies. Each value is decoded by its type marker through ReadData, which recurses for objects
 * and arrays. Multi-byte numbers arrive big-endian and are reversed before BitConverter, which
 * matches a little-endian host. Typed objects are offered to a static reconstitutor list built
 * once per AppDomain. Several readers swallow errors and return partial data instead of failing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Faster.GameUtility
{
	/// <summary>
	/// A custom deserialiser to deserialise an AMF message
	/// </summary>
	public class AMFDeserializer : BinaryReader
	{
		/// <summary>
		/// AMF dates are milliseconds since this Unix epoch; the resulting DateTime has Unspecified
		/// kind.
		/// </summary>
		internal static readonly DateTime BaseDate = new DateTime(1970, 1, 1);
		static List<IReconstitutor> reconstitutorCache;
		
		/// <summary>
		/// Configured reconstitutors are listed before the bitmap one. Reconstitute takes the first
		/// match, so a configured entry with the same name wins.
		/// </summary>
		static AMFDeserializer()
		{	
			AMFNetConfiguration cfg = AMFNetConfiguration.GetConfig;
			if (cfg == null)
				reconstitutorCache = new List<IReconstitutor>(1);
			else
				reconstitutorCache = new List<IReconstitutor> (cfg.Reconstitutors); 
			reconstitutorCache.Add(new BitmapReconstitutor());
		}

		/// <summary>
		///  Constructor
		/// </summary>
		/// <param name="input"></param>
		public AMFDeserializer(Stream input) : base(input)
		{
		}
		
		/// <summary>
		/// Deserialise the message
		/// </summary>
		/// <returns></returns>
		public AMFMessage Deserialize()
		{
			AMFMessage message = new AMFMessage();
			
			// get the amf version
			message.Version = ReadUInt16();
			
			// how many headers are there?
			int headerCount = ReadUInt16();
			
			// get the headers
			for(int i=0; i < headerCount; i++)
			{
				string name = ReadUTF8();
				bool required = ReadBoolean();
				// get the length of the header
				int length = ReadInt32();
				// parse the data type
				byte type = ReadByte();
				object content = ReadData(type);
				message.Headers.Add( new AMFHeader( name, required, content ) );
			} 
			
			// how many messages are there
			int messageCount = ReadUInt16();
			
			for(int i=0; i < messageCount; i++)
			{
				// read target of the method call
				string target = ReadUTF8();
				// The response string is the identifier the client uses to match the reply to this
				// call.
				string response = ReadUTF8();
				
				int length = ReadInt32();
				byte type = ReadByte();
				object data = ReadData(type);
				
				AMFBody body = new AMFBody(target, response, data );
				message.Bodies.Add(body);
			}
			
			return message;
		}

		private object ReadData(byte type)
		{
			// AMF3Data and unknown markers return null without reading any payload.
			AMFDataType dt = (AMFDataType)type;
			switch( dt )
			{
				case AMFDataType.Number:
					return ReadDouble();
				case AMFDataType.Boolean:
					return ReadBoolean();
				case AMFDataType.String:
					return ReadUTF8();
				case AMFDataType.UntypedObject:
					return ReadASObject();
				case AMFDataType.MixedArray:
					return ReadMixedArray();
				case AMFDataType.Null:
				case AMFDataType.Undefined:
				case AMFDataType.End:
					// no data to return
					return null;
				case AMFDataType.Array:
					return ReadArray();
				case AMFDataType.Date:
					return ReadDate();
				case AMFDataType.LongString:
					return ReadLongUTF8();
				case AMFDataType.Xml:
					return ReadXml();
				case AMFDataType.TypedObject:
					return ReadTypedObject();
				case AMFDataType.AMF3Data:
				default:
					return null;
			}	
		}
	
		/// <summary>
		/// Reads a four-byte count, then name/value pairs ended by an empty name and the End
		/// marker. The count only sizes the table. A repeated name makes Hashtable.Add throw.
		/// </summary>
		private Hashtable ReadMixedArray()
		{
			int arraySize = ReadInt32();
			Hashtable ht = new Hashtable(CapacityFor(arraySize));
			
			string key = ReadUTF8();
			// loop through all the variables
			for(byte type = ReadByte(); type != (byte)AMFDataType.End; type = ReadByte() )
			{
				object data = ReadData(type);
				
				ht.Add(key, data);
				key = ReadUTF8();
			}

			return ht;
		}
		
		/// <summary>
		/// The two bytes after the milliseconds are read only to skip them.
		/// </summary>
		private DateTime ReadDate()
		{
			double val = ReadDouble();
			DateTime dt = BaseDate.AddMilliseconds(val);

			// this contains a timezone field, but its syntax is undefined, so we'll just ignore it
			// twiddle the 2 bytes it is contained in
			ReadUInt16();

			return dt;
		}
		
		private double ReadDouble()
		{
			return BitConverter.ToDouble(ReadBytesAsBigEndian(8), 0);
		}
		
		private int ReadInt32()
		{
			return BitConverter.ToInt32(ReadBytesAsBigEndian( 4), 0);
		}
		
		private ushort ReadUInt16()
		{
			return BitConverter.ToUInt16(ReadBytesAsBigEndian( 2), 0);
		}
		
		/// <summary>
		/// return an array of bytes containing a number already reversed from Big Endian
		/// </summary>
		private byte[] ReadBytesAsBigEndian(int length)
		{
			byte[] b = new byte[length];
			// read the bytes off the stream backwards
			for(int i=length-1; i >= 0; i--)
			{
				try
				{
					b[i] = ReadByte();
				}
				catch(Exception)
				{					
				}
			}
			
			return b;
		}
		
		private string ReadLongUTF8()
		{
			int length = ReadInt32();
			return UTF8Decode(length);
		}
		
		private string ReadUTF8()
		{
			int length = ReadUInt16();
			return UTF8Decode(length);
		}
		
		/// <summary>
		/// Reads in chunks of at most 8192 bytes, so a large declared length never causes a large
		/// allocation up front. It stops early at end of stream and decodes whatever arrived. A
		/// negative length, from a long-string count above int.MaxValue, throws.
		/// </summary>
		private string UTF8Decode(int length)
		{
			if (length < 0)
				throw new OverflowException();
			using (MemoryStream bytes = new MemoryStream())
			{
				byte[] chunk = new byte[Math.Min(length, 8192)];
				int remaining = length;
				while (remaining > 0)
				{
					int read = Read(chunk, 0, Math.Min(remaining, chunk.Length));
					if (read <= 0)
						break;
					bytes.Write(chunk, 0, read);
					remaining -= read;
				}
				UTF8Encoding utf8 = new UTF8Encoding();
				// GetBuffer can be longer than the data written, so only Length bytes are decoded.
				return utf8.GetString( bytes.GetBuffer(), 0, (int)bytes.Length );
			}
		}

		/// <summary>
		/// Initial capacity for a collection of the given declared size, never more
		/// than the bytes still left in the stream
		/// </summary>
		private int CapacityFor(int count)
		{
			if (count <= 0)
				return 0;
			Stream s = BaseStream;
			if (!s.CanSeek)
				return 0;
			long remaining = Math.Max(0L, s.Length - s.Position);
			return (int)Math.Min((long)count, remaining);
		}
		
		/// <summary>
		/// Reads an Xml string off the datastream and creates an XmlDocument
		/// object to contain the Xml from the string
		/// </summary>
		/// <returns></returns>
		private XmlDocument ReadXml()
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
			// XML.
			doc.XmlResolver = null;
			string xml = ReadLongUTF8();
			doc.LoadXml(xml);
			return doc;
		}
		
		/// <summary>
		/// A typed object is a class name followed by ordinary properties. If no reconstitutor
		/// accepts it, the property table is returned tagged with the name under __NetType, unless
		/// the object already had that key.
		/// </summary>
		private object ReadTypedObject()
		{
			// get the .Net object mapped from the named AS object
			string netType = ReadUTF8();

			Hashtable ht = ReadASObject();
			object o = Reconstitute(netType, ht);
			if (o != null)
				return o;		
			
			if (!ht.ContainsKey("__NetType"))
			    ht["__NetType"] = netType;

			return ht;
		}
		
		/// <summary>
		/// Any exception is swallowed, including end of stream and a duplicate property name, so
		/// the table holds the properties read up to that point.
		/// </summary>
		private Hashtable ReadASObject()
		{
			Hashtable ht = new Hashtable();
			try
			{
				string key = ReadUTF8();
				// loop through all the variables
				for( byte type = ReadByte(); type != (byte)AMFDataType.End; type = ReadByte() )
				{
					object data = ReadData(type);
			
				 	ht.Add( key, data );
					key = ReadUTF8();
				}
			}
			catch(Exception){}
			
			return ht;
		}
		
		/// <summary>
		/// An element that throws is skipped and the loop goes on, except at end of stream, where
		/// it stops. A negative size reads nothing.
		/// </summary>
		private ArrayList ReadArray()
		{
			int size = ReadInt32();
			ArrayList al = new ArrayList(CapacityFor(size));
			
			// loop through all the sub-elements
			for(int i=0; i < size; i++)
			{
				try
				{
					al.Add(ReadData(ReadByte()));
				}
				catch(EndOfStreamException)
				{
					break;
				}
				catch(Exception){}
			}
			
			return al;
		}
		
		/// <summary>
		/// Names match case-insensitively, and the first reconstitutor whose ParametersAreValid
		/// accepts the table builds the object.
		/// </summary>
		private object Reconstitute(string name, Hashtable ht)
		{
			foreach (IReconstitutor r in reconstitutorCache)
			{
				if (string.Compare(name, r.RegisteredName, true) == 0 && r.ParametersAreValid(ht))
					return r.Reconstitute(ht);
			}

			return null;
		}
	}
}
