using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace MonS3API
{
	/// <summary>
	/// Builds one request to the native library, sends it through the parent's _Call and reads the
	/// reply.
	///
	/// Wire layout (little-endian). Every item is tagged: u16 ValType, then its payload:
	///   Empty: none; Byte, Bool: u8; Word: u16; Int: i32; Cardinal, Array: u32; Int64: i64;
	///   Date, Time, DateTime: i64 DateTime.Ticks; Ext: the 16 bytes of decimal.GetBits
	///   (lo, mid, hi, flags); Str: u32 byte count + UTF-8; Data: u32 byte count + bytes.
	///   An Array item carries only its count; its elements follow as items.
	/// Request: u32 total length, main object GUID (Data, or Empty when null), object GUID (Data or
	///   Empty), Str function name, then the Add* items in call order. The client allocates and
	///   frees it.
	/// Reply: u32 total length, Int status (0 = OK, otherwise a MonS3APIExceptionType), Str message,
	///   then the results (only when the status is 0). The host allocates it; the free export
	///   releases it.
	/// Get* read an item and check its tag; _Read* read a payload only (the cursor reads the tag
	/// itself with _ReadWord).
	/// </summary>
	public class _MonS3APIParser
	{
		public enum ValType : ushort
		{
			Empty = 0,
			Int = 1,
			Int64 = 2,
			Ext = 3,
			Str = 4,
			Bool = 5,
			Date = 6,
			Time = 7,
			DateTime = 8,
			Data = 9,
			Byte = 10,
			Word = 11,
			Cardinal = 12,
			Array = 13,
		}

		static readonly Encoding _utf8 = new UTF8Encoding(false);

		readonly MonS3APIDataMain _parent;
		readonly bool _ignoreErrors;
		readonly MemoryStream _request = new MemoryStream();
		readonly BinaryWriter _writer;
		byte[] _reply = new byte[0];
		int _pos;

		public _MonS3APIParser(MonS3APIDataMain parent, byte[] mainObjectGUID, byte[] objectGUID, string func, bool ignoreErrors)
		{
			_parent = parent;
			_ignoreErrors = ignoreErrors;
			_writer = new BinaryWriter(_request);
			_writer.Write((uint)0);
			_AddDataOrEmpty(mainObjectGUID);
			_AddDataOrEmpty(objectGUID);
			AddStr(func);
		}

		#region writers
		void _Tag(ValType type)
		{
			_writer.Write((ushort)type);
		}

		void _AddDataOrEmpty(byte[] data)
		{
			if (data == null)
				AddEmpty();
			else
				AddData(data);
		}

		public void AddEmpty() { _Tag(ValType.Empty); }
		public void AddByte(byte value) { _Tag(ValType.Byte); _writer.Write(value); }
		public void AddBool(bool value) { _Tag(ValType.Bool); _writer.Write((byte)(value ? 1 : 0)); }
		public void AddInt(int value) { _Tag(ValType.Int); _writer.Write(value); }
		public void AddCardinal(uint value) { _Tag(ValType.Cardinal); _writer.Write(value); }
		public void AddArray(uint count) { _Tag(ValType.Array); _writer.Write(count); }
		public void AddInt64(long value) { _Tag(ValType.Int64); _writer.Write(value); }
		public void AddDate(DateTime value) { _Tag(ValType.Date); _writer.Write(value.Ticks); }
		public void AddTime(DateTime value) { _Tag(ValType.Time); _writer.Write(value.Ticks); }
		public void AddDateTime(DateTime value) { _Tag(ValType.DateTime); _writer.Write(value.Ticks); }

		public void AddExt(decimal value)
		{
			_Tag(ValType.Ext);
			foreach (int part in decimal.GetBits(value))
				_writer.Write(part);
		}

		public void AddStr(string value)
		{
			_Tag(ValType.Str);
			_WriteBytes(_utf8.GetBytes(value ?? string.Empty));
		}

		public void AddData(byte[] value)
		{
			_Tag(ValType.Data);
			_WriteBytes(value ?? new byte[0]);
		}

		void _WriteBytes(byte[] bytes)
		{
			_writer.Write((uint)bytes.Length);
			_writer.Write(bytes);
		}
		#endregion

		/// <summary>
		/// Sends the request and keeps a copy of the whole reply; the native reply is freed at once.
		/// A non-zero status throws MonS3APIException. With ignoreErrors nothing escapes (finalizers
		/// call this after the library is unloaded) and the reply stays empty.
		/// </summary>
		public void Call()
		{
			try
			{
				_DoCall();
			}
			catch (Exception)
			{
				_reply = new byte[0];
				_pos = 0;
				if (!_ignoreErrors)
					throw;
			}
		}

		void _DoCall()
		{
			_writer.Flush();
			byte[] request = _request.ToArray();
			byte[] length = BitConverter.GetBytes((uint)request.Length);
			Array.Copy(length, request, 4);

			IntPtr reply;
			IntPtr inp = Marshal.AllocHGlobal(request.Length);
			try
			{
				Marshal.Copy(request, 0, inp, request.Length);
				reply = _parent._Call(inp);
			}
			finally
			{
				Marshal.FreeHGlobal(inp);
			}
			if (reply == IntPtr.Zero)
				throw new MonS3APIException(MonS3APIExceptionType.BadReply, string.Empty);

			try
			{
				_reply = new byte[Marshal.ReadInt32(reply)];
				Marshal.Copy(reply, _reply, 0, _reply.Length);
			}
			finally
			{
				_parent._CallFree(reply);
			}

			_pos = 4;
			int status = GetInt();
			string message = GetStr();
			if (status != 0)
				throw new MonS3APIException((MonS3APIExceptionType)status, message);
		}

		#region readers
		int _Take(int count)
		{
			if (count < 0 || _pos + count > _reply.Length)
				throw new MonS3APIException(MonS3APIExceptionType.BadReply, string.Empty);
			int at = _pos;
			_pos += count;
			return at;
		}

		void _Expect(ValType type)
		{
			ValType found = (ValType)_ReadWord();
			if (found != type)
				throw new MonS3APIException(MonS3APIExceptionType.TypeMismatch, string.Format("{0} <> {1}", type, found));
		}

		public byte[] GetData() { _Expect(ValType.Data); return _ReadData(); }
		public string GetStr() { _Expect(ValType.Str); return _ReadStr(); }
		public int GetInt() { _Expect(ValType.Int); return _ReadInt(); }
		public bool GetBool() { _Expect(ValType.Bool); return _ReadBool(); }
		public byte GetByte() { _Expect(ValType.Byte); return _reply[_Take(1)]; }
		public ushort GetWord() { _Expect(ValType.Word); return _ReadWord(); }
		public uint GetCardinal() { _Expect(ValType.Cardinal); return _ReadCardinal(); }
		public uint GetArray() { _Expect(ValType.Array); return _ReadCardinal(); }
		public DateTime GetDate() { _Expect(ValType.Date); return _ReadDate(); }

		uint _ReadCardinal() { return BitConverter.ToUInt32(_reply, _Take(4)); }
		public ushort _ReadWord() { return BitConverter.ToUInt16(_reply, _Take(2)); }
		public int _ReadInt() { return BitConverter.ToInt32(_reply, _Take(4)); }
		public long _ReadInt64() { return BitConverter.ToInt64(_reply, _Take(8)); }
		public bool _ReadBool() { return _reply[_Take(1)] != 0; }
		public DateTime _ReadDate() { return new DateTime(_ReadInt64()); }
		public DateTime _ReadTime() { return new DateTime(_ReadInt64()); }
		public DateTime _ReadDateTime() { return new DateTime(_ReadInt64()); }

		public decimal _ReadDecimal()
		{
			int[] bits = new int[4];
			for (int i = 0; i < 4; i++)
				bits[i] = _ReadInt();
			return new decimal(bits);
		}

		public string _ReadStr()
		{
			int count = (int)_ReadCardinal();
			return _utf8.GetString(_reply, _Take(count), count);
		}

		public byte[] _ReadData()
		{
			int count = (int)_ReadCardinal();
			byte[] data = new byte[count];
			Array.Copy(_reply, _Take(count), data, 0, count);
			return data;
		}
		#endregion
	}
}
