// Stand-in for the maker's PELDEBEX.Library.CommonLibrary, which can't be had: a small working
// binary writer and reader over a Stream, handing on to System.IO for the plain types.
using System;
using System.IO;

namespace PELDEBEX.Library.CommonLibrary
{
	public interface ICustomBinarySerializable
	{
		void WriteDataTo(CustomBinaryWriter writer);
		void SetDataFrom(CustomBinaryReader reader);
	}

	/// <summary>
	/// Number that identifies a class in the binary form.
	/// </summary>
	public class BinaryClassTypeAttribute : Attribute
	{
		public int ClassType { get; }

		public BinaryClassTypeAttribute(int classType)
		{
			ClassType = classType;
		}
	}

	public class CustomBinaryWriter : BinaryWriter
	{
		public CustomBinaryWriter(Stream output) : base(output) { }

		public void Write(Guid value)
		{
			Write(value.ToByteArray());
		}

		public void Write(DateTime value)
		{
			Write(value.ToBinary());
		}

		/// <summary>
		/// Writes a flag first, so a null string reads back as null.
		/// </summary>
		public override void Write(string value)
		{
			Write(value != null);
			if (value != null) base.Write(value);
		}
	}

	public class CustomBinaryReader : BinaryReader
	{
		public CustomBinaryReader(Stream input) : base(input) { }

		public Guid ReadGuid()
		{
			return new Guid(ReadBytes(16));
		}

		public DateTime ReadDateTime()
		{
			return DateTime.FromBinary(ReadInt64());
		}

		public override string ReadString()
		{
			return ReadBoolean() ? base.ReadString() : null;
		}
	}
}
