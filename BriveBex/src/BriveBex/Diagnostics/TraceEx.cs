using System;
using System.Reflection;
using System.Diagnostics;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using TraceSupport;

namespace BriveBex.Diagnostics
{
    /// <summary>
    /// Provides support for tracing the execution of code.
    /// </summary>
    public sealed class TraceEx
    {
        /// <summary>
        /// Holds the code base of whichever assembly first called into TraceEx; later callers from
        /// other assemblies never replace it.
        /// </summary>
        private static string assemblyPath = String.Empty;
        /// <summary>
        /// Set only by Initialize, so the first call from any member fixes the configuration name
        /// for the whole process.
        /// </summary>
        private static bool initialized = false;

        /// <summary>
        /// Reads and writes the shared manager's auto-flush flag; it is one setting for all
        /// callers, not per assembly.
        /// </summary>
        public static Boolean AutoFlush
        {
            // NoInlining keeps this accessor a real frame, so GetCallingAssembly reports the
            // caller's assembly and not this one.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                // The check and the Initialize call are not locked, so two threads racing on first
                // use may both run Initialize.
                if (!initialized) Initialize(Assembly.GetCallingAssembly().GetName().CodeBase);
                return TraceListenerManager.GetAutoFlush();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (!initialized) Initialize(Assembly.GetCallingAssembly().GetName().CodeBase);
                TraceListenerManager.SetAutoFlush(value);
            }
        }

        /// <devdoc>
        ///    <para>Checks for a condition. This method is compiled only if TRACE is defined.</para>
        /// </devdoc>
        [
        Conditional("TRACE"), MethodImpl(MethodImplOptions.NoInlining)
        ]
        public static void Assert(bool condition)
        {
            // Every public member repeats this guard so that whichever member is used first still
            // sets the configuration name before the manager is touched.
            if (!initialized) Initialize(Assembly.GetCallingAssembly().GetName().CodeBase);
            TraceListenerManager.Assert(condition);
        }

        /// <devdoc>
        ///    <para>Checks for a condition and passes the specified message.
        ///       This method is compiled only if TRACE is defined.</para>
        /// </devdoc>
        [
        Conditional("TRACE"), MethodImpl(MethodImplOptions.NoInlining)
        ]
        public static void Assert(bool condition, string message)
        {
            if (!initialized) Initialize(Assembly.GetCallingAssembly().GetName().CodeBase);
            TraceListenerManager.Assert(condition, message);
        }

        /// <devdoc>
        ///    <para>Checks for a condition and passes the specified messages.
        ///       This method is compiled only if TRACE is defined.</para>
        /// </devdoc>
        [
        Conditional("TRACE"), MethodImpl(MethodImplOptions.NoInlining)
        ]
        public static void Assert(bool condition, string message, string detailMessage)
        {
            if (!initialized) Initialize(Assembly.GetCallingAssembly().GetName().CodeBase);
            TraceListenerManager.Assert(condition, message, detailMessage);
        }

        /// <devdoc>
        ///    <para>Writes a value to the trace listeners.
        ///       This method is compiled only if TRACE is defined.</para>
        /// </devdoc>
        [
        Conditional("TRACE"), MethodImpl(MethodImplOptions.NoInlining)
        ]
        public static void Write(object value)
        {
            // Like every Write and Assert overload, this call is dropped at the call site unless
            // the caller compiles with TRACE, and then nothing is initialized.
            if (!initialized) Initialize(Assembly.GetCallingAssembly().GetName().CodeBase);

            TraceListenerManager.WriteObject(value);
        }

        /// <devdoc>
        ///    <para>Writes a message to the trace listeners.
        ///       This method is compiled only if TRACE is defined.</para>
        /// </devdoc>
        [
        Conditional("TRACE"), MethodImpl(MethodImplOptions.NoInlining)
        ]
        public static void Write(string message)
        {
            if (!initialized) Initialize(Assembly.GetCallingAssembly().GetName().CodeBase);

            TraceListenerManager.WriteMessage(message);
        }

        /// <devdoc>
        ///    <para>Writes a category name and message to the trace listeners.
        ///       This method is compiled only if TRACE is defined.</para>
        /// </devdoc>
        [
        Conditional("TRACE"), MethodImpl(MethodImplOptions.NoInlining)
        ]
        public static void Write(string message, string category)
        {
            if (!initialized) Initialize(Assembly.GetCallingAssembly().GetName().CodeBase);

            TraceListenerManager.WriteMessageCategory(message, category);
        }

        /// <devdoc>
        ///    <para>Writes a category name and a value to the trace listeners.
        ///       This method is compiled only if TRACE is defined.</para>
        /// </devdoc>
        [
        Conditional("TRACE"), MethodImpl(MethodImplOptions.NoInlining)
        ]
        public static void Write(object value, string category)
        {
            if (!initialized) Initialize(Assembly.GetCallingAssembly().GetName().CodeBase);

            TraceListenerManager.WriteObjectCategory(value, category);
        }

        /// <devdoc>
        ///    <para>Writes a value to the trace listeners followed by a line terminator.
        ///       This method is compiled only if TRACE is defined.</para>
        /// </devdoc>
        [
        Conditional("TRACE"), MethodImpl(MethodImplOptions.NoInlining)
        ]
        public static void WriteLine(object value)
        {
            if (!initialized) Initialize(Assembly.GetCallingAssembly().GetName().CodeBase);

            TraceListenerManager.WriteLineObject(value);
        }

        /// <devdoc>
        ///    <para>Writes a message to the trace listeners followed by a line terminator.
        ///       This method is compiled only if TRACE is defined.</para>
        /// </devdoc>
        [
        Conditional("TRACE"), MethodImpl(MethodImplOptions.NoInlining)
        ]
        public static void WriteLine(string message)
        {
            if (!initialized) Initialize(Assembly.GetCallingAssembly().GetName().CodeBase);

            TraceListenerManager.WriteLineMessage(message);
        }

        /// <devdoc>
        ///    <para>Writes a category name and message to the trace listeners followed by a
        ///       line terminator. This method is compiled only if TRACE is defined.</para>
        /// </devdoc>
        [
        Conditional("TRACE"), MethodImpl(MethodImplOptions.NoInlining)
        ]
        public static void WriteLine(string message, string category)
        {
            if (!initialized) Initialize(Assembly.GetCallingAssembly().GetName().CodeBase);

            TraceListenerManager.WriteLineMessageCategory(message, category);
        }

        /// <devdoc>
        ///    <para>Writes a category name and a value to the trace listeners followed by a
        ///       line terminator. This method is compiled only if TRACE is defined.</para>
        /// </devdoc>
        [
        Conditional("TRACE"), MethodImpl(MethodImplOptions.NoInlining)
        ]
        public static void WriteLine(object value, string category)
        {
            if (!initialized) Initialize(Assembly.GetCallingAssembly().GetName().CodeBase);

            TraceListenerManager.WriteLineObjectCategory(value, category);
        }

        /// <devdoc>
        ///    <para>Gets the collection of listeners that is monitoring the
        ///       trace code output.</para>
        /// </devdoc>
        public static TraceListenerCollection Listeners
        {
            // Without NoInlining the getter could be inlined into the caller and
            // GetCallingAssembly would then report the caller's own caller.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                if (!initialized) Initialize(Assembly.GetCallingAssembly().GetName().CodeBase);

                // The manager returns the listeners as an object, and this cast throws
                // InvalidCastException if it is anything but a TraceListenerCollection.
                TraceListenerCollection s = (TraceListenerCollection)TraceListenerManager.GetListeners();

                return s;
            }
        }

        /// <summary>
        /// Takes the code base of the assembly that made the first call, for example a file URI of
        /// the calling executable.
        /// </summary>
        private static void Initialize(string codeBase)
        {
            assemblyPath = codeBase;
            // ConfigName must be set before initialized becomes true, so no call can reach the
            // manager without a configuration name.
            TraceListenerManager.ConfigName = codeBase;
            initialized = true;
        }
    }
}
