/*
 * Holds process-wide trace state (the listener collection, auto-flush flag, indent level and
 * indent size) in static fields, and fans writes, flushes, closes and indent changes out to each
 * TraceListener in the collection. Settings load lazily: a guarded getter or setter, or the first
 * listener lookup, runs LoadSettings. LoadSettings sets the settings-cache key from ConfigName,
 * applies the cached indent size and auto-flush flag, and only then marks the class initialized.
 * The listener collection is built on first lookup through reflection and seeded with a
 * DefaultTraceListener that carries the current indent values. Assert and Fail failures go through
 * ReportFailure, which builds a text and hands it to a static method found by reflection.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;

namespace TraceSupport
{
    /// <summary>
    /// Every member is static, so all callers in the application domain share one set of settings
    /// and one listener collection.
    /// </summary>
    internal class TraceListenerManager
    {
        /// <summary>
        /// Null until a GetListeners call succeeds, then reused. FlushListeners, CloseListeners and
        /// ApplyIndentSize test it for null to skip their work rather than create the collection.
        /// </summary>
        static private TraceListenerCollection listeners;
        /// <summary>
        /// Starts true from the static constructor and is replaced by the configured flag whenever
        /// LoadSettings runs. Each write loop reads it to decide whether to flush a listener right
        /// after writing to it.
        /// </summary>
        static private bool autoFlush;
        /// <summary>
        /// SetIndentLevel and DecreaseIndent keep this at zero or above; IncreaseIndent adds one
        /// with no upper limit. It is copied onto each listener when it changes, and onto the
        /// default listener when the collection is created.
        /// </summary>
        static private int indentLevel;
        /// <summary>
        /// Assigned only in ApplyIndentSize, which clamps negatives to zero first.
        /// </summary>
        static private int indentSize;
        /// <summary>
        /// Set true only as the last step of LoadSettings, so if loading throws it stays false and
        /// the next guarded call tries again.
        /// </summary>
        static private bool initialized;
        /// <summary>
        /// Read only when LoadSettings runs. A change made after loading has no effect until
        /// something calls LoadSettings or EnsureInitialized again.
        /// </summary>
        static internal string ConfigName;

        /// <summary>
        /// Loads a type whose name comes from the resource store, finds a non-public static method
        /// on it by another looked-up name, and invokes it with the three arguments, casting the
        /// result to int. It returns -1 when either lookup yields null. A non-int result fails at
        /// the cast, and an exception inside the invoked method arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int InvokeStaticMethod(object name, int options, object message)
        {
            Type type = LoadType(GetResourceString(18672));
            if (type == null)
            {
                return -1;
            }

            // Only non-public static methods are searched, so a public method with the looked-up
            // name is not found and the call returns -1.
            MethodInfo method = type.GetMethod((string)GetResourceString(18756), BindingFlags.Static | BindingFlags.NonPublic);
            if (method == null)
            {
                return -1;
            }

            // The target is null because the method is static; the arguments go in the order name,
            // options, message.
            return (int)InvokeMethod(method, null, new object[] { name, options, message });
        }

        /// <summary>
        /// Returns the shared collection, creating it on first use. Loading runs before creation so
        /// the default listener gets the configured indent size instead of zero. When the type or
        /// its constructor cannot be found, null is returned and nothing is cached, so the next
        /// call tries again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TraceListenerCollection GetListeners()
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (listeners != null)
            {
                return listeners;
            }

            // The new instance is later cast to TraceListenerCollection, so the loaded type has to
            // be that type or one derived from it.
            Type collectionType = LoadType(GetResourceString(18786));
            if (collectionType == null)
            {
                return null;
            }

            // The empty Type array selects the parameterless constructor, and only non-public
            // instance constructors are considered.
            ConstructorInfo constructor = collectionType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic,
                (Binder)null, new Type[0], (ParameterModifier[])null);
            if (constructor == null)
            {
                return null;
            }

            listeners = (TraceListenerCollection)CreateInstance(constructor, new object[0]);

            // The seeded listener takes the stored indent level and size, so an indent size
            // applied while no collection existed still reaches it.
            TraceListener defaultListener = new DefaultTraceListener();
            SetListenerIndentLevel(defaultListener, indentLevel);
            SetListenerIndentSize(defaultListener, indentSize);
            AddListener(listeners, defaultListener);

            return listeners;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetAutoFlush()
        {
            // Loading first means that before the first load this returns the configured flag, not
            // the constructor default of true.
            if (!initialized) EnsureInitialized();
            return autoFlush;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAutoFlush(bool value)
        {
            // Loading before the assignment matters: otherwise the next guarded call would run
            // LoadSettings and overwrite this value with the configured flag.
            if (!initialized) EnsureInitialized();
            autoFlush = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetIndentLevel()
        {
            if (!initialized) EnsureInitialized();
            return indentLevel;
        }

        /// <summary>
        /// A negative value is clamped, so -3 stores 0. The new level is then pushed to every
        /// listener. Getting the enumerator goes through GetListeners, so this call creates the
        /// collection and its default listener if they do not exist yet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetIndentLevel(int value)
        {
            if (!initialized) EnsureInitialized();
            if (value < 0)
            {
                value = 0;
            }
            indentLevel = value;

            IEnumerator enumerator = (IEnumerator)GetListenerEnumerator(GetListenersObject());
            try
            {
                while (MoveNextItem(enumerator))
                {
                    TraceListener listener = (TraceListener)GetCurrent(enumerator);
                    SetListenerIndentLevel(listener, indentLevel);
                }
            }
            finally
            {
                // The enumerator is disposed only when it implements IDisposable, the same cleanup
                // a foreach loop performs. Each listener loop in this class repeats this pattern.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null) DisposeObject(disposable);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetIndentSize()
        {
            if (!initialized) EnsureInitialized();
            return indentSize;
        }

        /// <summary>
        /// Loading first keeps the configured size, read during loading, from later replacing the
        /// value set here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetIndentSize(int value)
        {
            if (!initialized) EnsureInitialized();
            UpdateIndentSize(value);
        }

        /// <summary>
        /// The clamped size is stored even when no collection exists; the early return leaves it
        /// for GetListeners to give to the default listener. The return also matters during
        /// LoadSettings. At that point initialized is still false, so fetching the listeners would
        /// call EnsureInitialized and re-enter LoadSettings. For example, -5 is stored as 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ApplyIndentSize(int value)
        {
            if (value < 0)
            {
                value = 0;
            }
            indentSize = value;

            if (listeners == null)
            {
                return;
            }

            IEnumerator enumerator = (IEnumerator)GetListenerEnumerator(GetListenersObject());
            try
            {
                while (MoveNextItem(enumerator))
                {
                    TraceListener listener = (TraceListener)GetCurrent(enumerator);
                    SetListenerIndentSize(listener, indentSize);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null) DisposeObject(disposable);
            }
        }

        /// <summary>
        /// Adds one with no upper bound, then rewrites the level on each listener. Like
        /// SetIndentLevel, it creates the collection if none exists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void IncreaseIndent()
        {
            if (!initialized) EnsureInitialized();
            indentLevel++;

            IEnumerator enumerator = (IEnumerator)GetListenerEnumerator(GetListenersObject());
            try
            {
                while (MoveNextItem(enumerator))
                {
                    TraceListener listener = (TraceListener)GetCurrent(enumerator);
                    SetListenerIndentLevel(listener, indentLevel);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null) DisposeObject(disposable);
            }
        }

        /// <summary>
        /// Stops at zero: from 0 the level stays 0, but each listener's level is still set to it
        /// again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DecreaseIndent()
        {
            if (!initialized) EnsureInitialized();
            if (indentLevel > 0)
            {
                indentLevel--;
            }

            IEnumerator enumerator = (IEnumerator)GetListenerEnumerator(GetListenersObject());
            try
            {
                while (MoveNextItem(enumerator))
                {
                    TraceListener listener = (TraceListener)GetCurrent(enumerator);
                    SetListenerIndentLevel(listener, indentLevel);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null) DisposeObject(disposable);
            }
        }

        /// <summary>
        /// Does nothing until a collection exists, so it never creates one or loads settings just
        /// to flush. Once a collection exists, GetListenersObject returns the cached instance
        /// without reloading.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FlushListeners()
        {
            if (listeners == null)
            {
                return;
            }

            IEnumerator enumerator = (IEnumerator)GetListenerEnumerator(GetListenersObject());
            try
            {
                while (MoveNextItem(enumerator))
                {
                    TraceListener listener = (TraceListener)GetCurrent(enumerator);
                    FlushListener(listener);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null) DisposeObject(disposable);
            }
        }

        /// <summary>
        /// Closes each listener but leaves it in the collection and keeps the cached reference, so
        /// later writes still iterate over the same listeners.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CloseListeners()
        {
            if (listeners == null)
            {
                return;
            }

            IEnumerator enumerator = (IEnumerator)GetListenerEnumerator(GetListenersObject());
            try
            {
                while (MoveNextItem(enumerator))
                {
                    TraceListener listener = (TraceListener)GetCurrent(enumerator);
                    CloseListener(listener);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null) DisposeObject(disposable);
            }
        }

        /// <summary>
        /// A false condition is reported with an empty message and no detail.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Assert(bool condition)
        {
            if (condition) return;
            ReportAssertion(string.Empty, null);
        }

        /// <summary>
        /// message must be a string or null, because ReportFailure casts it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Assert(bool condition, object message)
        {
            if (condition) return;
            ReportAssertion(message, null);
        }

        /// <summary>
        /// The detail is appended only when it is non-null. Both arguments must be strings or null
        /// because of the casts in ReportFailure and ConcatStrings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Assert(bool condition, object message, object detailMessage)
        {
            if (condition) return;
            ReportAssertion(message, detailMessage);
        }

        /// <summary>
        /// Builds the report text and passes it, with options 0, to the static method that
        /// InvokeStaticMethod resolves. With a non-null detail the text becomes message, then a
        /// looked-up resource string, then detailMessage; otherwise it is message alone. The int
        /// result is discarded, including -1 when resolution fails, so a missing target method
        /// turns the report into a no-op.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReportFailure(object message, object detailMessage)
        {
            string text = (string)message;
            if (detailMessage != null)
            {
                text = (string)ConcatStrings(text, GetResourceString(19030), detailMessage);
            }
            InvokeNamed(GetResourceString(19042), 0, text);
        }

        /// <summary>
        /// Reports without checking any condition and without a detail message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Fail(object message)
        {
            ReportAssertion(message, null);
        }

        /// <summary>
        /// The cache key is set before the configured indent size and flag are read and applied,
        /// and initialized is set last. The method has no guard of its own, so every direct call
        /// rereads the settings, even after initialization.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal void LoadSettings()
        {
            LoadConfig(ConfigName);
            UpdateIndentSize(GetConfiguredIndentSize());
            autoFlush = GetConfiguredAutoFlush();
            initialized = true;
        }

        /// <summary>
        /// The enumerator is fetched before the loop, which loads settings on first use, so the
        /// autoFlush value read inside the loop is already the configured one. Each listener is
        /// written to and then flushed immediately if autoFlush is set. message must be a string or
        /// null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteMessage(object message)
        {
            IEnumerator enumerator = (IEnumerator)GetListenerEnumerator(GetListenersObject());
            try
            {
                while (MoveNextItem(enumerator))
                {
                    TraceListener listener = (TraceListener)GetCurrent(enumerator);
                    WriteMessageToListener(listener, message);
                    if (autoFlush)
                    {
                        FlushListener(listener);
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null) DisposeObject(disposable);
            }
        }

        /// <summary>
        /// Uses the listener's object overload, so value can be any object and the listener decides
        /// how to render it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteObject(object value)
        {
            IEnumerator enumerator = (IEnumerator)GetListenerEnumerator(GetListenersObject());
            try
            {
                while (MoveNextItem(enumerator))
                {
                    TraceListener listener = (TraceListener)GetCurrent(enumerator);
                    WriteObjectToListener(listener, value);
                    if (autoFlush)
                    {
                        FlushListener(listener);
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null) DisposeObject(disposable);
            }
        }

        /// <summary>
        /// Both message and category must be strings or null because of the casts in
        /// WriteMessageCategoryToListener.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteMessageCategory(object message, object category)
        {
            IEnumerator enumerator = (IEnumerator)GetListenerEnumerator(GetListenersObject());
            try
            {
                while (MoveNextItem(enumerator))
                {
                    TraceListener listener = (TraceListener)GetCurrent(enumerator);
                    WriteMessageCategoryToListener(listener, message, category);
                    if (autoFlush)
                    {
                        FlushListener(listener);
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null) DisposeObject(disposable);
            }
        }

        /// <summary>
        /// value can be any object; category must be a string or null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteObjectCategory(object value, object category)
        {
            IEnumerator enumerator = (IEnumerator)GetListenerEnumerator(GetListenersObject());
            try
            {
                while (MoveNextItem(enumerator))
                {
                    TraceListener listener = (TraceListener)GetCurrent(enumerator);
                    WriteObjectCategoryToListener(listener, value, category);
                    if (autoFlush)
                    {
                        FlushListener(listener);
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null) DisposeObject(disposable);
            }
        }

        /// <summary>
        /// Same flow as WriteMessage, but through WriteLine, so each listener ends the output with
        /// a line terminator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteLineMessage(object message)
        {
            IEnumerator enumerator = (IEnumerator)GetListenerEnumerator(GetListenersObject());
            try
            {
                while (MoveNextItem(enumerator))
                {
                    TraceListener listener = (TraceListener)GetCurrent(enumerator);
                    WriteLineMessageToListener(listener, message);
                    if (autoFlush)
                    {
                        FlushListener(listener);
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null) DisposeObject(disposable);
            }
        }

        /// <summary>
        /// Object overload of the WriteLine loop; value needs no cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteLineObject(object value)
        {
            IEnumerator enumerator = (IEnumerator)GetListenerEnumerator(GetListenersObject());
            try
            {
                while (MoveNextItem(enumerator))
                {
                    TraceListener listener = (TraceListener)GetCurrent(enumerator);
                    WriteLineObjectToListener(listener, value);
                    if (autoFlush)
                    {
                        FlushListener(listener);
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null) DisposeObject(disposable);
            }
        }

        /// <summary>
        /// WriteLine with a category; both arguments must be strings or null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteLineMessageCategory(object message, object category)
        {
            IEnumerator enumerator = (IEnumerator)GetListenerEnumerator(GetListenersObject());
            try
            {
                while (MoveNextItem(enumerator))
                {
                    TraceListener listener = (TraceListener)GetCurrent(enumerator);
                    WriteLineMessageCategoryToListener(listener, message, category);
                    if (autoFlush)
                    {
                        FlushListener(listener);
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null) DisposeObject(disposable);
            }
        }

        /// <summary>
        /// WriteLine with any object value and a string or null category.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteLineObjectCategory(object value, object category)
        {
            IEnumerator enumerator = (IEnumerator)GetListenerEnumerator(GetListenersObject());
            try
            {
                while (MoveNextItem(enumerator))
                {
                    TraceListener listener = (TraceListener)GetCurrent(enumerator);
                    WriteLineObjectCategoryToListener(listener, value, category);
                    if (autoFlush)
                    {
                        FlushListener(listener);
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null) DisposeObject(disposable);
            }
        }

        /// <summary>
        /// Runs before any static member is used. Auto-flush is on until LoadSettings replaces it,
        /// and ConfigName starts as an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static TraceListenerManager()
        {
            autoFlush = true;
            initialized = false;
            ConfigName = string.Empty;
        }

        /// <summary>
        /// Returns the stored entry for id as an object; callers either cast it to string or pass
        /// it to helpers that do.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString(int id)
        {
            return ResourceStore.SharedStrings.Get(id);
        }

        /// <summary>
        /// Type.GetType returns null when the name cannot be resolved, which InvokeStaticMethod and
        /// GetListeners both check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Type LoadType(object typeName)
        {
            return Type.GetType((string)typeName);
        }

        /// <summary>
        /// Pass null as the target for a static method. arguments must be an object array whose
        /// order matches the method's parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeMethod(object method, object target, object arguments)
        {
            return ((MethodBase)method).Invoke(target, (object[])arguments);
        }

        /// <summary>
        /// Loads unconditionally; the initialized check sits in each caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
            LoadSettings();
        }

        /// <summary>
        /// Invokes the constructor with the given argument array; GetListeners passes an empty one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateInstance(object constructor, object arguments)
        {
            return ((ConstructorInfo)constructor).Invoke((object[])arguments);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListenerIndentLevel(object listener, int value)
        {
            ((TraceListener)listener).IndentLevel = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListenerIndentSize(object listener, int value)
        {
            ((TraceListener)listener).IndentSize = value;
        }

        /// <summary>
        /// Returns the index from TraceListenerCollection.Add, which GetListeners ignores.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddListener(object collection, object listener)
        {
            return ((TraceListenerCollection)collection).Add(
                (TraceListener)listener);
        }

        /// <summary>
        /// Goes through GetListeners, so the call can trigger loading and create the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetListenersObject()
        {
            return GetListeners();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetListenerEnumerator(object collection)
        {
            return ((TraceListenerCollection)collection).GetEnumerator();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object enumerator)
        {
            return ((IEnumerator)enumerator).Current;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveNextItem(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Shared entry for SetIndentSize and LoadSettings, both of which reach ApplyIndentSize
        /// through it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void UpdateIndentSize(int value)
        {
            ApplyIndentSize(value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FlushListener(object listener)
        {
            ((TraceListener)listener).Flush();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseListener(object listener)
        {
            ((TraceListener)listener).Close();
        }

        /// <summary>
        /// Single path used by every Assert overload and by Fail.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReportAssertion(object message, object detailMessage)
        {
            ReportFailure(message, detailMessage);
        }

        /// <summary>
        /// All three parts are cast to string, so a non-string detail throws InvalidCastException;
        /// string.Concat treats null parts as empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// Passes its arguments unchanged to InvokeStaticMethod and returns that result, including
        /// -1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int InvokeNamed(object name, int options, object message)
        {
            return InvokeStaticMethod(name, options, message);
        }

        /// <summary>
        /// Called first in LoadSettings, before the cached indent size and flag are read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadConfig(object configName)
        {
            SettingsCache.SettingCache.SetCurrentKey(configName);
        }

        /// <summary>
        /// Supplies the value that LoadSettings hands to UpdateIndentSize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetConfiguredIndentSize()
        {
            return SettingsCache.SettingCache.GetCachedInt();
        }

        /// <summary>
        /// Supplies the value that LoadSettings stores in autoFlush.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetConfiguredAutoFlush()
        {
            return SettingsCache.SettingCache.GetCachedFlag();
        }

        /// <summary>
        /// message is cast to string, so a non-string object throws InvalidCastException;
        /// WriteObject accepts arbitrary values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteMessageToListener(object listener, object message)
        {
            ((TraceListener)listener).Write((string)message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteObjectToListener(object listener, object value)
        {
            ((TraceListener)listener).Write(value);
        }

        /// <summary>
        /// Both message and category are cast to string before the write.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteMessageCategoryToListener(object listener, object message, object category)
        {
            ((TraceListener)listener).Write((string)message, (string)category);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteObjectCategoryToListener(object listener, object value, object category)
        {
            ((TraceListener)listener).Write(value, (string)category);
        }

        /// <summary>
        /// Same string cast as WriteMessageToListener, but through WriteLine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteLineMessageToListener(object listener, object message)
        {
            ((TraceListener)listener).WriteLine((string)message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteLineObjectToListener(object listener, object value)
        {
            ((TraceListener)listener).WriteLine(value);
        }

        /// <summary>
        /// Both message and category are cast to string before WriteLine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteLineMessageCategoryToListener(object listener, object message, object category)
        {
            ((TraceListener)listener).WriteLine((string)message, (string)category);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteLineObjectCategoryToListener(object listener, object value, object category)
        {
            ((TraceListener)listener).WriteLine(value, (string)category);
        }
    }
}
