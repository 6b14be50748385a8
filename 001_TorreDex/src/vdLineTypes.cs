/*
 * Declares a dual COM collection of line types that can be read by integer index, counted, or
 * searched by name with FindName. Each lookup returns a vdLineType object through the runtime COM
 * wrapper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TorreDex
{

	// Version 5.0
	[ComImport]
	[Guid("90837F40-9D88-4C1E-AF4D-23B9226F3ABF")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface vdLineTypes
	{
		[DispId(0)]
		vdLineType this[[In] int Index] 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(1)]
		int Count 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		vdLineType FindName([In] [MarshalAs(UnmanagedType.BStr)] string LineTypeName);
	}
}
