/*
 * Protobuf-net classes of the gate messages; the numbers in ProtoMember fix each field's wire tag,
 * so changing one breaks decoding on the other side.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace gateproto
{
	[ProtoContract]
	public class CG_Login
	{
		[ProtoMember(1)]
		public string account;

		[ProtoMember(2)]
		public string extParam1;

		[ProtoMember(3)]
		public string extParam2;
	}

	[ProtoContract]
	public class CG_CreateRole
	{
		[ProtoMember(1)]
		public string accountid;

		[ProtoMember(2)]
		public string rolename;
	}

	/// <summary>
	/// It has no fields: the request is its opcode alone, sent with an empty body.
	/// </summary>
	[ProtoContract]
	public class CG_QueryMail
	{
	}

	[ProtoContract]
	public class CG_TakeMailAttach
	{
		[ProtoMember(1)]
		public string mailId;
	}

	[ProtoContract]
	public class CG_CommonResponse
	{
		[ProtoMember(1)]
		public int packetType;

		[ProtoMember(2)]
		public long param1;
	}

	[ProtoContract]
	public class CG_CommonErrorResponse
	{
		[ProtoMember(1)]
		public int packetType;

		[ProtoMember(2)]
		public int errorCode;

		[ProtoMember(3)]
		public string param1;
	}

	[ProtoContract]
	public class S_SyncRoleData
	{
		[ProtoMember(1)]
		public string roleId;
	}

	[ProtoContract]
	public class S_SyncMailInfo
	{
		/// <summary>
		/// A number here, while CG_TakeMailAttach carries the mail id as a string.
		/// </summary>
		[ProtoMember(1)]
		public ulong mailId;

		[ProtoMember(2)]
		public string MTile;

		[ProtoMember(3)]
		public string MContent;

		[ProtoMember(4)]
		public long Golds;

		[ProtoMember(5)]
		public long Diamond;

		[ProtoMember(6)]
		public uint IsTakedAttach;
	}

	[ProtoContract]
	public class S_SyncMailList
	{
		/// <summary>
		/// protobuf-net keeps this initializer, so a message with no mails yields an empty list,
		/// not null.
		/// </summary>
		[ProtoMember(1)]
		public List<S_SyncMailInfo> mails = new List<S_SyncMailInfo>();
	}
}
