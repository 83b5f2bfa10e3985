/*
 * Gate protocol opcodes and the table from each to its protobuf message class; net_manager reads
 * the table to choose the class of each incoming message.
 */
using System;
using System.Collections.Generic;

namespace opcodes
{
	public static class Opcodes
	{
		public const int CG_CommonResponse_CSRT = 100;

		public const int CG_CommonErrorResponse_CSRT = 101;

		public const int CG_QueryMail_CSQ = 60026;

		public const int CG_TakeMailAttach_CSQ = 60027;

		public const int S_SyncMailList_CSRT = 60028;

		public const int CG_Login_CSQ = 62901;

		public const int CG_CreateRole_CSQ = 62902;

		public const int S_SyncRoleData_CSRT = 62903;

		/// <summary>
		/// A received opcode missing from this table throws during the read, which ends
		/// net_manager's receive loop.
		/// </summary>
		public static readonly Dictionary<int, Type> types = new Dictionary<int, Type>
		{
			{ CG_CommonResponse_CSRT, typeof(gateproto.CG_CommonResponse) },
			{ CG_CommonErrorResponse_CSRT, typeof(gateproto.CG_CommonErrorResponse) },
			{ CG_QueryMail_CSQ, typeof(gateproto.CG_QueryMail) },
			{ CG_TakeMailAttach_CSQ, typeof(gateproto.CG_TakeMailAttach) },
			{ S_SyncMailList_CSRT, typeof(gateproto.S_SyncMailList) },
			{ CG_Login_CSQ, typeof(gateproto.CG_Login) },
			{ CG_CreateRole_CSQ, typeof(gateproto.CG_CreateRole) },
			{ S_SyncRoleData_CSRT, typeof(gateproto.S_SyncRoleData) }
		};
	}
}
