/*
 * Declares a dual COM interface over the component's color palette. Its entries are strings, read
 * and written by integer index and enumerable with foreach. Palette indices can be converted to
 * and from RGB values, and the interface can also open color-picker dialogs. Several numeric
 * arguments cross as 16-bit shorts, so callers must keep those values within short range.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace TorreDex
{

	// Version 5.0
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	[Guid("435E6AE6-26A8-4763-8C41-9EBA9F112377")]
	public interface vdPalette :IEnumerable
	{
		[DispId(0)]
		string this[[In] int Index] 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// DispId -4 is the standard COM DISPID_NEWENUM. The custom marshaler wraps the returned
		/// IEnumVARIANT as a managed IEnumerator, which is what lets foreach work here, and new
		/// hides IEnumerable.GetEnumerator so this COM-marshaled version is the one called.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie = "")]
		new IEnumerator GetEnumerator();
		[DispId(1)]
		int Count 
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
		/// <summary>
		/// Takes a palette index as a short and returns an int color; the component decides how the
		/// RGB value is packed into that int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		int VdColorIndexToRGB([In] [MarshalAs(UnmanagedType.I2)] short Index);
		/// <summary>
		/// All four arguments cross as 16-bit shorts, and the index found comes back through Index;
		/// the result is a VARIANT_BOOL converted to bool by the marshaler.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.VariantBool)]
		bool RGBToVdColorIndex([In] [MarshalAs(UnmanagedType.I2)] short RedValue, [In] [MarshalAs(UnmanagedType.I2)] short GreenValue, [In] [MarshalAs(UnmanagedType.I2)] short BlueValue, [In] [Out] [MarshalAs(UnmanagedType.I2)] ref short Index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.I2)]
		short GetColorDlg([In] [MarshalAs(UnmanagedType.I2)] short EnableExtraButtons, [In] [MarshalAs(UnmanagedType.I2)] short colorNo, [In] [MarshalAs(UnmanagedType.BStr)] string ButtonCaption);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void SetDefault();
		/// <summary>
		/// Unlike GetColorDlg, which returns a short color number, this takes and returns a vdColor
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5035)]
		[return: MarshalAs(UnmanagedType.Interface)]
		vdColor GetColorDlgEx([In] [MarshalAs(UnmanagedType.I2)] short flag, [In] [MarshalAs(UnmanagedType.I2)] short EnableExtraButtons, [In] [MarshalAs(UnmanagedType.Interface)] vdColor incolor, [In] [MarshalAs(UnmanagedType.BStr)] string ButtonCaption);
	}
}
