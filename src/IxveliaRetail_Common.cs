using System;
using System.Globalization;
using System.Reflection;

namespace IxveliaRetail_Common
{
    /// <summary>
    /// Settings of the running program: the calling program sets the store, the terminal and the
    /// edition; the version is this library's own.
    /// </summary>
    public static class IxveliaRetailSettings
    {
        public static Guid StoreId { get; set; }
        public static Guid TerminalId { get; set; }
        public static bool IsFreeware { get; set; }

        public static Version AssemblyVersion
        {
            get { return typeof(IxveliaRetailSettings).Assembly.GetName().Version; }
        }
    }

    public static class IxveliaUtils
    {
        /// <summary>
        /// Two nulls are equal; a null never equals an array.
        /// </summary>
        public static bool ByteArrayEquals(byte[] a, byte[] b)
        {
            if (a == null || b == null)
                return a == b;
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }
    }

    public static class IxveliaOther
    {
        public static readonly CultureInfo InvariantCulture = CultureInfo.InvariantCulture;
    }

    /// <summary>
    /// An error of this library; Source names the method that raised it.
    /// </summary>
    public class IxveliaException : ApplicationException
    {
        public IxveliaException(string message, MethodBase method)
            : this(message, null, method)
        {
        }

        public IxveliaException(string message, Exception innerException, MethodBase method)
            : base(message, innerException)
        {
            if (method != null)
                Source = method.DeclaringType.FullName + "." + method.Name;
        }
    }
}
