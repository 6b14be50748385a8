using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TorreDex
{

	// Version 5.0
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("BCA395C1-956A-4433-8394-3862B4D5390D")]
	[ComImport]
	public interface vdObject
	{
		/// <summary>
		/// Hidden by TypeLibFuncFlags.FHidden and hidden as a type by FHidden; vdLine and vdPoint redeclare
		/// it with the same DispId 5000.
		/// </summary>
		[DispId(5000)]
		int objectptr 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[DispId(5000)]
			get;
		}
	}
}
