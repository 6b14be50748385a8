/*
 * Declares a dual COM interface through which managed code reads a line entity from the native
 * drawing component: its identity, layer, pen and line-type settings, and its two endpoints. Every
 * accessor is InternalCall, so each call goes through the runtime's COM wrapper to the component.
 * Only URL and ToolTip have setters; every other member is read-only from managed code. Because
 * the interface is dual, member order fixes the vtable slots used by early-bound calls, while the
 * DispId values are what late-bound IDispatch calls use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TorreDex
{

	// Version 5.0
	[ComImport]
	[Guid("ECED7305-3500-4603-AEC0-E6E5BC9634D0")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface vdLine :vdFigure
	{
		/// <summary>
		/// Redeclared with the same DispId as on vdFigure; hidden from browsers by TypeLibFuncFlags.FHidden,
		/// so IntelliSense-style tools may not list it.
		/// </summary>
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
			// BStr marshaling turns the returned COM BSTR into a managed string, and the same
			// applies to each BStr return below.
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
		[DispId(3)]
		VdConstHighLight HighLight 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}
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
			// URL is one of only two writable members; the In BStr parameter sends the managed
			// string to the component as a BSTR and is not copied back.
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
		/// <summary>
		/// Returns the layer itself as an interface object, whereas LayerName gives only its name
		/// as text.
		/// </summary>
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
		/// Typed as object because the point comes back as a VARIANT (MarshalAs Struct), so callers
		/// must cast or inspect the value, whose runtime type is set by the component rather than
		/// by this declaration.
		/// </summary>
		[DispId(20)]
		object StartPoint 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}
		[DispId(21)]
		object EndPoint 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}
	}
}
