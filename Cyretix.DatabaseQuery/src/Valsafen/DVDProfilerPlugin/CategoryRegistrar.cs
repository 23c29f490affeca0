/*
 * Declares a managed binding for the COM component-category registration interface, nested inside
 * a class whose only other member is an empty constructor.
 */
using System;
using System.Runtime.InteropServices;

namespace Valsafen.DVDProfilerPlugin
{
    class CategoryRegistrar
    {
        public CategoryRegistrar()
        {
        }

        #region COM Code

        /// <summary>
        /// Keep these methods in their declared order, because an IUnknown-based COM import maps
        /// them to vtable slots by position. Each GUID array is marshaled as a C-style array, and
        /// its length is passed separately in cCategories.
        /// </summary>
        [ComImport]
        [Guid("0002E012-0000-0000-C000-000000000046")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ICatRegister
        {
            void RegisterCategories(int cCategories, IntPtr rgCategoryInfo);
            void UnRegisterCategories(int cCategories, IntPtr rgcatid);
            void RegisterClassImplCategories([In] ref Guid rclsid, int cCategories, [In, MarshalAs(UnmanagedType.LPArray)] Guid[] rgcatid);
            void UnRegisterClassImplCategories([In] ref Guid rclsid, int cCategories, [In, MarshalAs(UnmanagedType.LPArray)] Guid[] rgcatid);
            void RegisterClassReqCategories([In] ref Guid rclsid, int cCategories, [In, MarshalAs(UnmanagedType.LPArray)] Guid[] rgcatid);
            void UnRegisterClassReqCategories([In] ref Guid rclsid, int cCategories, [In, MarshalAs(UnmanagedType.LPArray)] Guid[] rgcatid);
        }

        #endregion COM Code

    }
}
