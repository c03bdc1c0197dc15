/*
 * Declares the Windows Script Host shortcut COM interface for use from .NET, exposing the
 * shortcut's full name, target path and working directory, and a Save call. The Guid ties it to
 * the COM interface, while TypeIdentifier lets it be treated as equivalent to other declarations
 * of the same interface. Members are bound by vtable position, so declaration order and the gap
 * placeholders must match the COM layout.
 */
namespace IWshRuntimeLibrary
{ 
    [System.Runtime.InteropServices.ComImport,
       System.Runtime.InteropServices.Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"),
       System.Reflection.DefaultMember("FullName"),
       System.Runtime.InteropServices.TypeIdentifier]
    public interface IWshShortcut
    {
        /// <summary>
        /// DispId 0 together with DefaultMember makes FullName the default member; it is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        string FullName { 
            // The string comes back as a COM BSTR and is marshaled to a .NET string.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            [System.Runtime.InteropServices.DispId(0)] 
            get; }
        
        /// <summary>
        /// Reserves vtable slots for members not declared here; removing or reordering it would
        /// shift every later member onto the wrong COM method.
        /// </summary>
        void _VtblGap1_9();
        
        [System.Runtime.InteropServices.DispId(1005)]
        
        string TargetPath { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            [System.Runtime.InteropServices.DispId(1005)] 
            get; 
            
            // The setter passes the path in as a BSTR.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] 
            [System.Runtime.InteropServices.DispId(1005)] 
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            set; 
        }
        
        /// <summary>
        /// Another slot placeholder keeping WorkingDirectory at its COM vtable position.
        /// </summary>
        void _VtblGap2_2();

        [System.Runtime.InteropServices.DispId(1007)]
        
        string WorkingDirectory { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            [System.Runtime.InteropServices.DispId(1007)] 
            get; 
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] 
            [System.Runtime.InteropServices.DispId(1007)] 
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            set; 
        }

        /// <summary>
        /// Keeps Save at its vtable slot.
        /// </summary>
        void _VtblGap3_1();

        /// <summary>
        /// Writes the shortcut to disk; property changes made through the setters do not persist
        /// until this is called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2001)]
        void Save();
    }
}
