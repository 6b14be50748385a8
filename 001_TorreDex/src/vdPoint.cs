/*
 * Declares a dual COM interface for a point entity, with the same read-only identity, layer, pen
 * and line-type members as vdLine plus a single location, InsertionPoint. Every accessor is
 * InternalCall and goes through the runtime COM wrapper, and only URL and ToolTip can be set.
 * Members appear in the same order with the same DispIds, because member order sets the vtable
 * slots for early binding and the DispIds serve late binding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TorreDex
{

	// Version 5.0
	[ComImport]
	[Guid("5A61E522-F06C-4445-80A2-3A013012018A")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface vdPoint :vdFigure
	{
		[DispId(5000)]
		int objectptr 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[DispId(5000)]
			get;
		}
		[DispId(1)]
		string Label 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(7)]
		string type 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(8)]
		int ID 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			get;
		}
		[DispId(54)]
		string Handle 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(54)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(100)]
		vdXProperties XProperties 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(100)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(2)]
		string LayerName 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		/// <summary>
		/// HighLight, PenStyle and LineWeight return enum types, which marshal as their underlying
		/// integers.
		/// </summary>
		[DispId(3)]
		VdConstHighLight HighLight 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}
		/// <summary>
		/// PenColor returns a vdColor interface object rather than a number such as the palette
		/// index vdPalette works with.
		/// </summary>
		[DispId(4)]
		vdColor PenColor 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(5)]
		VdConstPen PenStyle 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
		}
		[DispId(6)]
		double PenWidth 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}
		[DispId(55)]
		double Thickness 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(55)]
			get;
		}
		[DispId(58)]
		string URL 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(58)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// Setter for URL; ToolTip at DispId 59 is the only other writable member.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(58)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(59)]
		string ToolTip 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(59)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(59)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(60)]
		vdLayer LayerEntity 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(60)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(1000)]
		double LineTypeScale 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1000)]
			get;
		}
		[DispId(1001)]
		VdConstLineWeight LineWeight 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1001)]
			get;
		}
		/// <summary>
		/// InsertionPoint uses DispId 20, the same id vdLine gives StartPoint; DispIds are scoped
		/// to each interface, so the two do not clash. The value comes back as a VARIANT returned
		/// as object.
		/// </summary>
		[DispId(20)]
		object InsertionPoint 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}
	}
}
