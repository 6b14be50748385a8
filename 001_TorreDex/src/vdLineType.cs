/*
 * Declares a read-only dual COM interface describing one line type: its name, comments, dash
 * pattern, segment length and index. Name is the default member, so default or late-bound access
 * yields the name.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TorreDex
{

	[ComImport]
	[Guid("97306F5A-1B5E-4E7A-9206-44B4BD6E3A02")]
	[DefaultMember("Name")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface vdLineType
	{
		[DispId(0)]
		string Name 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(1)]
		string Comments 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(2)]
		int NumDashes 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}
		/// <summary>
		/// Returns one dash value by position; NumDashes gives how many there are, and the
		/// component decides which Index values are valid.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		double GetDashAt([In] int Index);
		[DispId(5)]
		double SegmentLength 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
		}
		[DispId(6)]
		int Index 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}
	}
}
