/*
 * Exposes a Java range seek bar, which is an ImageView subclass, to C#. Each property and method
 * is forwarded over JNI to the Java object behind Handle, and static n_ entry points route calls
 * from Java back into managed overrides. Every member caches its JNI method or field ID in a
 * static field on first use. It then makes a virtual call when the object is exactly RangeSeekBar,
 * and a non-virtual call into the Java class for managed subclasses. The nested listener interface
 * has an invoker that wraps Java implementations and an implementor that turns Java callbacks into
 * the two C# events, which share one listener held through a weak reference.
 */
using System;
using Android.Runtime;
using Android.Content;
using Java.Interop;

namespace Com.Gardanex.Thirdpartycomponent
{
    /// <summary>
    /// Binds this type to the Java class named in the attribute. DoNotGenerateAcw stops the build
    /// from emitting a Java callable wrapper for it, because the Java class already exists. Managed
    /// subclasses still need a Java class of their own, which is why the constructor below creates
    /// instances through GetType().
    /// </summary>
    [Register("com/gardanex/thirdpartycomponent/RangeSeekBar", DoNotGenerateAcw = true)]
    public class RangeSeekBar : global::Android.Widget.ImageView
    {
        /// <summary>
        /// These four constants copy static constants of the Java class under their registered
        /// names. Because they are const, callers compile their values in, so a change on the Java
        /// side is not seen until these lines change too. As plain arithmetic, 65280 is 0xFF00, so
        /// masking a value such as 0x0105 gives 0x0100, and shifting that right by 8 gives 1.
        /// </summary>
        [Register("ACTION_POINTER_INDEX_MASK")]
        public const int ActionPointerIndexMask = 65280;

        [Register("ACTION_POINTER_INDEX_SHIFT")]
        public const int ActionPointerIndexShift = 8;

        [Register("ACTION_POINTER_UP")]
        public const int ActionPointerUp = 6;

        [Register("INVALID_POINTER_ID")]
        public const int InvalidPointerId = 255;

        /// <summary>
        /// Holds the global class reference once it has been looked up. The new modifier hides the
        /// base ImageView field of the same name, so this type resolves its own Java class and not
        /// its parent's.
        /// </summary>
        internal static new IntPtr java_class_handle;
        internal static new IntPtr class_ref
        {
            get
            {
                // FindClass with the ref argument does the lookup only while java_class_handle is
                // still zero and stores the result there. Later reads return the cached reference,
                // so every member below can use class_ref freely without repeating the lookup.
                return JNIEnv.FindClass("com/gardanex/thirdpartycomponent/RangeSeekBar", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType drive the dispatch test in every member. When the
        /// runtime type is exactly RangeSeekBar, a normal virtual Java call is made. Otherwise the
        /// call is made non-virtually against this class, so the Java RangeSeekBar body runs and
        /// not a subclass's Java override, which would call back into the managed override and
        /// could recurse.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get
            {
                return class_ref;
            }
        }

        /// <summary>
        /// Compared with GetType() in each member. Any managed subclass reports a different type
        /// and therefore takes the non-virtual branch.
        /// </summary>
        protected override Type ThresholdType
        {
            get
            {
                return typeof(RangeSeekBar);
            }
        }

        /// <summary>
        /// Used when a Java object already exists and only needs a managed wrapper. The transfer
        /// argument says whether the wrapper takes over the given reference or only borrows it;
        /// nothing is created on the Java side.
        /// </summary>
        protected RangeSeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Method ID of the Java constructor. It is looked up only on the first direct construction
        /// of RangeSeekBar itself and reused after that.
        /// </summary>
        static IntPtr id_ctor_IIIILandroid_content_Context_;
        /// <summary>
        /// Creates a new Java object and binds it to this wrapper. The JNI signature takes four
        /// ints followed by a Context, in the same order as p0 to p4, so reordering the parameters
        /// here would pass mismatched values to Java.
        /// </summary>
        [Register(".ctor", "(IIIILandroid/content/Context;)V", "")]
        public RangeSeekBar(int p0, int p1, int p2, int p3, global::Android.Content.Context p4) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base constructor receives a zero handle, so a non-zero Handle at this point
            // means a Java object was already attached to this wrapper while construction ran.
            // Creating another one would leave two peers, so construction stops here.
            if (Handle != IntPtr.Zero)
                return;

            // A managed subclass needs a Java object of its own Java wrapper class, so that
            // overridden members can be called back from Java. CreateInstance builds that object
            // from GetType() with the same constructor signature, and the direct path below is
            // skipped.
            if (GetType() != typeof(RangeSeekBar))
            {
                SetHandle(JNIEnv.CreateInstance(GetType(), "(IIIILandroid/content/Context;)V", new JValue(p0), new JValue(p1), new JValue(p2), new JValue(p3), new JValue(p4)), JniHandleOwnership.TransferLocalRef);
                return;
            }

            // Only the exact RangeSeekBar type reaches this point. The constructor ID is cached in
            // the static field on the first pass, so later constructions skip the lookup.
            if (id_ctor_IIIILandroid_content_Context_ == IntPtr.Zero)
                id_ctor_IIIILandroid_content_Context_ = JNIEnv.GetMethodID(class_ref, "<init>", "(IIIILandroid/content/Context;)V");
            // TransferLocalRef hands the local reference returned by NewObject to the wrapper,
            // which takes ownership of it. That is why nothing here deletes the reference.
            SetHandle(JNIEnv.NewObject(class_ref, id_ctor_IIIILandroid_content_Context_, new JValue(p0), new JValue(p1), new JValue(p2), new JValue(p3), new JValue(p4)), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Cached managed delegate for Java calls to getAbsoluteMaxValue. Keeping it in a static
        /// field keeps it reachable for as long as the type is loaded.
        /// </summary>
        static Delegate cb_getAbsoluteMaxValue;
#pragma warning disable 0169
        /// <summary>
        /// Connector named by the Register attribute on AbsoluteMaxValue. It is found by that name
        /// string rather than by a direct call. It builds the delegate only on the first call and
        /// returns the same instance afterwards.
        /// </summary>
        static Delegate GetGetAbsoluteMaxValueHandler()
        {
            if (cb_getAbsoluteMaxValue == null)
                cb_getAbsoluteMaxValue = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, double>)n_GetAbsoluteMaxValue);
            return cb_getAbsoluteMaxValue;
        }

        /// <summary>
        /// Entry point for Java calls into a managed override. native__this is turned into its
        /// managed wrapper with DoNotTransfer, because the reference belongs to the JNI call frame.
        /// The virtual property is then read, so a subclass override supplies the value returned to
        /// Java.
        /// </summary>
        static double n_GetAbsoluteMaxValue(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            return __this.AbsoluteMaxValue;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID cache for getAbsoluteMaxValue. It stays zero until the first read.
        /// </summary>
        static IntPtr id_getAbsoluteMaxValue;
        /// <summary>
        /// Read-only. The Java getter has signature ()D, so the bound arrives as a double, unlike
        /// the selected values further down, which are ints.
        /// </summary>
        public virtual unsafe double AbsoluteMaxValue
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='getAbsoluteMaxValue' and count(parameter)=0]"
            [Register("getAbsoluteMaxValue", "()D", "GetGetAbsoluteMaxValueHandler")]
            get
            {
                // The ID is looked up on class_ref, the Java RangeSeekBar class, which is also the
                // class the non-virtual branch names, so one cached ID serves both branches.
                if (id_getAbsoluteMaxValue == IntPtr.Zero)
                    id_getAbsoluteMaxValue = JNIEnv.GetMethodID(class_ref, "getAbsoluteMaxValue", "()D");
                // For the exact type, the virtual call lets the Java object's own implementation
                // answer. For a subclass, the non-virtual call runs the RangeSeekBar body
                // directly, which keeps a managed override from being re-entered through
                // n_GetAbsoluteMaxValue.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallDoubleMethod(Handle, id_getAbsoluteMaxValue);
                else
                    return JNIEnv.CallNonvirtualDoubleMethod(Handle, ThresholdClass, id_getAbsoluteMaxValue);
            }
        }

        /// <summary>
        /// Delegate cache for getAbsoluteMinValue, built the same way as the maximum's and kept
        /// alive by the static field.
        /// </summary>
        static Delegate cb_getAbsoluteMinValue;
#pragma warning disable 0169
        static Delegate GetGetAbsoluteMinValueHandler()
        {
            if (cb_getAbsoluteMinValue == null)
                cb_getAbsoluteMinValue = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, double>)n_GetAbsoluteMinValue);
            return cb_getAbsoluteMinValue;
        }

        /// <summary>
        /// Java-to-managed entry for getAbsoluteMinValue. It returns whatever the managed property
        /// yields, including a subclass override.
        /// </summary>
        static double n_GetAbsoluteMinValue(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            return __this.AbsoluteMinValue;
        }
#pragma warning restore 0169

        static IntPtr id_getAbsoluteMinValue;
        /// <summary>
        /// Read-only double like AbsoluteMaxValue. The two bounds are read with separate JNI calls,
        /// and their order relative to each other is not checked on this side.
        /// </summary>
        public virtual unsafe double AbsoluteMinValue
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='getAbsoluteMinValue' and count(parameter)=0]"
            [Register("getAbsoluteMinValue", "()D", "GetGetAbsoluteMinValueHandler")]
            get
            {
                // The first read resolves and stores the ID. Every read after that goes straight
                // to the dispatch test.
                if (id_getAbsoluteMinValue == IntPtr.Zero)
                    id_getAbsoluteMinValue = JNIEnv.GetMethodID(class_ref, "getAbsoluteMinValue", "()D");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallDoubleMethod(Handle, id_getAbsoluteMinValue);
                else
                    return JNIEnv.CallNonvirtualDoubleMethod(Handle, ThresholdClass, id_getAbsoluteMinValue);
            }
        }

        /// <summary>
        /// Delegate cache for the Java boolean getter getCanMinAndMaxBeEqual. The JNI boolean
        /// result maps to bool in the delegate signature.
        /// </summary>
        static Delegate cb_getCanMinAndMaxBeEqual;
#pragma warning disable 0169
        static Delegate GetGetCanMinAndMaxBeEqualHandler()
        {
            if (cb_getCanMinAndMaxBeEqual == null)
                cb_getCanMinAndMaxBeEqual = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_GetCanMinAndMaxBeEqual);
            return cb_getCanMinAndMaxBeEqual;
        }

        /// <summary>
        /// Reads the flag through the managed property so that an override in a subclass decides
        /// what Java receives.
        /// </summary>
        static bool n_GetCanMinAndMaxBeEqual(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            return __this.CanMinAndMaxBeEqual;
        }

        /// <summary>
        /// The setter has a separate delegate and connector, because Java sees getter and setter as
        /// two distinct native methods with different signatures.
        /// </summary>
        static Delegate cb_setCanMinAndMaxBeEqual_Z;
        static Delegate GetSetCanMinAndMaxBeEqual_ZHandler()
        {
            if (cb_setCanMinAndMaxBeEqual_Z == null)
                cb_setCanMinAndMaxBeEqual_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetCanMinAndMaxBeEqual_Z);
            return cb_setCanMinAndMaxBeEqual_Z;
        }

        /// <summary>
        /// Java-to-managed entry for the setter. p0 is the single boolean argument, and it is
        /// assigned through the managed property so that an override sees the new value.
        /// </summary>
        static void n_SetCanMinAndMaxBeEqual_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            __this.CanMinAndMaxBeEqual = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Getter and setter keep separate ID caches because they resolve different Java methods,
        /// ()Z and (Z)V.
        /// </summary>
        static IntPtr id_getCanMinAndMaxBeEqual;
        static IntPtr id_setCanMinAndMaxBeEqual_Z;
        /// <summary>
        /// Read-write flag forwarded to getCanMinAndMaxBeEqual and setCanMinAndMaxBeEqual. Whatever
        /// it changes in the thumbs' behaviour happens in the Java object; this side only passes
        /// the bool through.
        /// </summary>
        public virtual unsafe bool CanMinAndMaxBeEqual
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='getCanMinAndMaxBeEqual' and count(parameter)=0]"
            [Register("getCanMinAndMaxBeEqual", "()Z", "GetGetCanMinAndMaxBeEqualHandler")]
            get
            {
                if (id_getCanMinAndMaxBeEqual == IntPtr.Zero)
                    id_getCanMinAndMaxBeEqual = JNIEnv.GetMethodID(class_ref, "getCanMinAndMaxBeEqual", "()Z");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_getCanMinAndMaxBeEqual);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, id_getCanMinAndMaxBeEqual);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='setCanMinAndMaxBeEqual' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register("setCanMinAndMaxBeEqual", "(Z)V", "GetSetCanMinAndMaxBeEqual_ZHandler")]
            set
            {
                // The setter wraps value in a JValue so that it travels as the one boolean
                // argument the (Z)V signature declares. It makes the same virtual or non-virtual
                // choice as the getter.
                if (id_setCanMinAndMaxBeEqual_Z == IntPtr.Zero)
                    id_setCanMinAndMaxBeEqual_Z = JNIEnv.GetMethodID(class_ref, "setCanMinAndMaxBeEqual", "(Z)V");
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setCanMinAndMaxBeEqual_Z, new JValue(value));
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_setCanMinAndMaxBeEqual_Z, new JValue(value));
            }
        }

        /// <summary>
        /// Delegate cache for getFillColor, an int-returning getter with signature ()I.
        /// </summary>
        static Delegate cb_getFillColor;
#pragma warning disable 0169
        static Delegate GetGetFillColorHandler()
        {
            if (cb_getFillColor == null)
                cb_getFillColor = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetFillColor);
            return cb_getFillColor;
        }

        /// <summary>
        /// Returns the managed property's value to Java, so a subclass can override the colour it
        /// reports.
        /// </summary>
        static int n_GetFillColor(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            return __this.FillColor;
        }

        static Delegate cb_setFillColor_I;
        static Delegate GetSetFillColor_IHandler()
        {
            if (cb_setFillColor_I == null)
                cb_setFillColor_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetFillColor_I);
            return cb_setFillColor_I;
        }

        /// <summary>
        /// Java-to-managed entry for setFillColor. The int is passed on unchanged to the managed
        /// property.
        /// </summary>
        static void n_SetFillColor_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            __this.FillColor = p0;
        }
#pragma warning restore 0169

        static IntPtr id_getFillColor;
        static IntPtr id_setFillColor_I;
        public virtual unsafe int FillColor
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='getFillColor' and count(parameter)=0]"
            [Register("getFillColor", "()I", "GetGetFillColorHandler")]
            get
            {
                if (id_getFillColor == IntPtr.Zero)
                    id_getFillColor = JNIEnv.GetMethodID(class_ref, "getFillColor", "()I");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getFillColor);
                else
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, id_getFillColor);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='setFillColor' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register("setFillColor", "(I)V", "GetSetFillColor_IHandler")]
            set
            {
                // The setter's ID is cached separately from the getter's, because setFillColor is
                // a different method with its own signature.
                if (id_setFillColor_I == IntPtr.Zero)
                    id_setFillColor_I = JNIEnv.GetMethodID(class_ref, "setFillColor", "(I)V");
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setFillColor_I, new JValue(value));
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_setFillColor_I, new JValue(value));
            }
        }

        /// <summary>
        /// Delegate cache for the Java getter getHideMaxSlider, a boolean flag.
        /// </summary>
        static Delegate cb_getHideMaxSlider;
#pragma warning disable 0169
        static Delegate GetGetHideMaxSliderHandler()
        {
            if (cb_getHideMaxSlider == null)
                cb_getHideMaxSlider = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_GetHideMaxSlider);
            return cb_getHideMaxSlider;
        }

        static bool n_GetHideMaxSlider(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            return __this.HideMaxSlider;
        }

        /// <summary>
        /// Setter delegate for setHideMaxSlider, created on the first connector call.
        /// </summary>
        static Delegate cb_setHideMaxSlider_Z;
        static Delegate GetSetHideMaxSlider_ZHandler()
        {
            if (cb_setHideMaxSlider_Z == null)
                cb_setHideMaxSlider_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetHideMaxSlider_Z);
            return cb_setHideMaxSlider_Z;
        }

        static void n_SetHideMaxSlider_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            __this.HideMaxSlider = p0;
        }
#pragma warning restore 0169

        static IntPtr id_getHideMaxSlider;
        static IntPtr id_setHideMaxSlider_Z;
        /// <summary>
        /// Boolean flag bound to getHideMaxSlider and setHideMaxSlider. Its Java getter uses the
        /// get prefix, whereas NotifyWhileDragging further down maps to an is getter.
        /// </summary>
        public virtual unsafe bool HideMaxSlider
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='getHideMaxSlider' and count(parameter)=0]"
            [Register("getHideMaxSlider", "()Z", "GetGetHideMaxSliderHandler")]
            get
            {
                if (id_getHideMaxSlider == IntPtr.Zero)
                    id_getHideMaxSlider = JNIEnv.GetMethodID(class_ref, "getHideMaxSlider", "()Z");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_getHideMaxSlider);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, id_getHideMaxSlider);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='setHideMaxSlider' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register("setHideMaxSlider", "(Z)V", "GetSetHideMaxSlider_ZHandler")]
            set
            {
                // Lookup of the (Z)V setter. A wrong name or signature here would only fail at run
                // time, on the first assignment.
                if (id_setHideMaxSlider_Z == IntPtr.Zero)
                    id_setHideMaxSlider_Z = JNIEnv.GetMethodID(class_ref, "setHideMaxSlider", "(Z)V");
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setHideMaxSlider_Z, new JValue(value));
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_setHideMaxSlider_Z, new JValue(value));
            }
        }

        /// <summary>
        /// Delegate cache for getMustSnapOnIntegerStep, another boolean getter.
        /// </summary>
        static Delegate cb_getMustSnapOnIntegerStep;
#pragma warning disable 0169
        static Delegate GetGetMustSnapOnIntegerStepHandler()
        {
            if (cb_getMustSnapOnIntegerStep == null)
                cb_getMustSnapOnIntegerStep = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_GetMustSnapOnIntegerStep);
            return cb_getMustSnapOnIntegerStep;
        }

        static bool n_GetMustSnapOnIntegerStep(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MustSnapOnIntegerStep;
        }

        static Delegate cb_setMustSnapOnIntegerStep_Z;
        static Delegate GetSetMustSnapOnIntegerStep_ZHandler()
        {
            if (cb_setMustSnapOnIntegerStep_Z == null)
                cb_setMustSnapOnIntegerStep_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetMustSnapOnIntegerStep_Z);
            return cb_setMustSnapOnIntegerStep_Z;
        }

        /// <summary>
        /// Passes the Java boolean to the managed setter so that a subclass override can react
        /// before or instead of the Java body.
        /// </summary>
        static void n_SetMustSnapOnIntegerStep_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            __this.MustSnapOnIntegerStep = p0;
        }
#pragma warning restore 0169

        static IntPtr id_getMustSnapOnIntegerStep;
        static IntPtr id_setMustSnapOnIntegerStep_Z;
        /// <summary>
        /// Forwarded flag. Any rounding of values that it causes is done inside the Java object,
        /// and this side passes the bool through as given.
        /// </summary>
        public virtual unsafe bool MustSnapOnIntegerStep
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='getMustSnapOnIntegerStep' and count(parameter)=0]"
            [Register("getMustSnapOnIntegerStep", "()Z", "GetGetMustSnapOnIntegerStepHandler")]
            get
            {
                if (id_getMustSnapOnIntegerStep == IntPtr.Zero)
                    id_getMustSnapOnIntegerStep = JNIEnv.GetMethodID(class_ref, "getMustSnapOnIntegerStep", "()Z");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_getMustSnapOnIntegerStep);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, id_getMustSnapOnIntegerStep);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='setMustSnapOnIntegerStep' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register("setMustSnapOnIntegerStep", "(Z)V", "GetSetMustSnapOnIntegerStep_ZHandler")]
            set
            {
                // The value is wrapped as a single boolean JValue, matching the (Z)V signature.
                if (id_setMustSnapOnIntegerStep_Z == IntPtr.Zero)
                    id_setMustSnapOnIntegerStep_Z = JNIEnv.GetMethodID(class_ref, "setMustSnapOnIntegerStep", "(Z)V");
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setMustSnapOnIntegerStep_Z, new JValue(value));
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_setMustSnapOnIntegerStep_Z, new JValue(value));
            }
        }

        /// <summary>
        /// The Java getter for this flag is isNotifyWhileDragging, so its delegate, connector and
        /// ID names follow the is prefix while the setter keeps set.
        /// </summary>
        static Delegate cb_isNotifyWhileDragging;
#pragma warning disable 0169
        static Delegate GetIsNotifyWhileDraggingHandler()
        {
            if (cb_isNotifyWhileDragging == null)
                cb_isNotifyWhileDragging = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsNotifyWhileDragging);
            return cb_isNotifyWhileDragging;
        }

        /// <summary>
        /// Reads the managed property and returns it to Java, so a subclass override controls the
        /// answer.
        /// </summary>
        static bool n_IsNotifyWhileDragging(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            return __this.NotifyWhileDragging;
        }

        static Delegate cb_setNotifyWhileDragging_Z;
        static Delegate GetSetNotifyWhileDragging_ZHandler()
        {
            if (cb_setNotifyWhileDragging_Z == null)
                cb_setNotifyWhileDragging_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetNotifyWhileDragging_Z);
            return cb_setNotifyWhileDragging_Z;
        }

        static void n_SetNotifyWhileDragging_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            __this.NotifyWhileDragging = p0;
        }
#pragma warning restore 0169

        static IntPtr id_isNotifyWhileDragging;
        static IntPtr id_setNotifyWhileDragging_Z;
        /// <summary>
        /// Read-write flag whose getter and setter resolve differently prefixed Java names.
        /// Renaming either one means updating both the lookup string and the Register attribute, or
        /// the first call will fail at run time.
        /// </summary>
        public virtual unsafe bool NotifyWhileDragging
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='isNotifyWhileDragging' and count(parameter)=0]"
            [Register("isNotifyWhileDragging", "()Z", "GetIsNotifyWhileDraggingHandler")]
            get
            {
                // The lookup string must match the Java name exactly, including the is prefix.
                if (id_isNotifyWhileDragging == IntPtr.Zero)
                    id_isNotifyWhileDragging = JNIEnv.GetMethodID(class_ref, "isNotifyWhileDragging", "()Z");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_isNotifyWhileDragging);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, id_isNotifyWhileDragging);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='setNotifyWhileDragging' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register("setNotifyWhileDragging", "(Z)V", "GetSetNotifyWhileDragging_ZHandler")]
            set
            {
                if (id_setNotifyWhileDragging_Z == IntPtr.Zero)
                    id_setNotifyWhileDragging_Z = JNIEnv.GetMethodID(class_ref, "setNotifyWhileDragging", "(Z)V");
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setNotifyWhileDragging_Z, new JValue(value));
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_setNotifyWhileDragging_Z, new JValue(value));
            }
        }

        /// <summary>
        /// Delegate cache for getRangeBackgroundColor, an int getter like getFillColor.
        /// </summary>
        static Delegate cb_getRangeBackgroundColor;
#pragma warning disable 0169
        static Delegate GetGetRangeBackgroundColorHandler()
        {
            if (cb_getRangeBackgroundColor == null)
                cb_getRangeBackgroundColor = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetRangeBackgroundColor);
            return cb_getRangeBackgroundColor;
        }

        static int n_GetRangeBackgroundColor(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            return __this.RangeBackgroundColor;
        }

        static Delegate cb_setRangeBackgroundColor_I;
        static Delegate GetSetRangeBackgroundColor_IHandler()
        {
            if (cb_setRangeBackgroundColor_I == null)
                cb_setRangeBackgroundColor_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetRangeBackgroundColor_I);
            return cb_setRangeBackgroundColor_I;
        }

        /// <summary>
        /// Java-to-managed entry for setRangeBackgroundColor, forwarding the int unchanged.
        /// </summary>
        static void n_SetRangeBackgroundColor_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            __this.RangeBackgroundColor = p0;
        }
#pragma warning restore 0169

        static IntPtr id_getRangeBackgroundColor;
        static IntPtr id_setRangeBackgroundColor_I;
        /// <summary>
        /// An int colour forwarded like FillColor through getRangeBackgroundColor and
        /// setRangeBackgroundColor, with no conversion on this side.
        /// </summary>
        public virtual unsafe int RangeBackgroundColor
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='getRangeBackgroundColor' and count(parameter)=0]"
            [Register("getRangeBackgroundColor", "()I", "GetGetRangeBackgroundColorHandler")]
            get
            {
                if (id_getRangeBackgroundColor == IntPtr.Zero)
                    id_getRangeBackgroundColor = JNIEnv.GetMethodID(class_ref, "getRangeBackgroundColor", "()I");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getRangeBackgroundColor);
                else
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, id_getRangeBackgroundColor);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='setRangeBackgroundColor' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register("setRangeBackgroundColor", "(I)V", "GetSetRangeBackgroundColor_IHandler")]
            set
            {
                if (id_setRangeBackgroundColor_I == IntPtr.Zero)
                    id_setRangeBackgroundColor_I = JNIEnv.GetMethodID(class_ref, "setRangeBackgroundColor", "(I)V");
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setRangeBackgroundColor_I, new JValue(value));
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_setRangeBackgroundColor_I, new JValue(value));
            }
        }

        /// <summary>
        /// Managed view of the nested Java listener interface. The third Register argument names
        /// the invoker type that wraps a Java implementation when one is handed to managed code.
        /// </summary>
        [Register("com/gardanex/thirdpartycomponent/RangeSeekBar$OnRangeSeekBarChangeListener", "", "Com.Gardanex.Thirdpartycomponent.RangeSeekBar/IOnRangeSeekBarChangeListenerInvoker")]
        public interface IOnRangeSeekBarChangeListener : IJavaObject, IDisposable
        {

            /// <summary>
            /// Called with the bar and a minimum and maximum as ints. The connector string points
            /// at the invoker's handler, which is how Java reaches a managed class that implements
            /// this interface.
            /// </summary>
            [Register("onRangeSeekBarValuesChanged", "(Lcom/gardanex/thirdpartycomponent/RangeSeekBar;II)V", "GetOnRangeSeekBarValuesChanged_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_IIHandler:Com.Gardanex.Thirdpartycomponent.RangeSeekBar/IOnRangeSeekBarChangeListenerInvoker, ThirdPartyComponentsBinding")]
            void OnRangeSeekBarValuesChanged(global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar rangeSeekBar, int minValue, int maxValue);

            /// <summary>
            /// A separate Java method with the same (RangeSeekBar, int, int) signature as the
            /// change callback. The Java object decides when each of the two is called.
            /// </summary>
            [Register("onRangeSeekBarValuesChangedDone", "(Lcom/gardanex/thirdpartycomponent/RangeSeekBar;II)V", "GetOnRangeSeekBarValuesChangedDone_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_IIHandler:Com.Gardanex.Thirdpartycomponent.RangeSeekBar/IOnRangeSeekBarChangeListenerInvoker, ThirdPartyComponentsBinding")]
            void OnRangeSeekBarValuesChangedDone(global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar rangeSeekBar, int minValue, int maxValue);
        }

        /// <summary>
        /// Wraps a Java object that implements the listener, so that managed code can call it
        /// through the interface. Unlike RangeSeekBar, it resolves methods against the object's own
        /// runtime class, because the implementation can be any Java class.
        /// </summary>
        [global::Android.Runtime.Register("com/gardanex/thirdpartycomponent/RangeSeekBar$OnRangeSeekBarChangeListener", DoNotGenerateAcw = true)]
        internal class IOnRangeSeekBarChangeListenerInvoker : global::Java.Lang.Object, IJavaObject, IOnRangeSeekBarChangeListener, IDisposable
        {
            /// <summary>
            /// Global reference to the wrapped object's actual class. Each instance owns its own
            /// reference and releases it in Dispose.
            /// </summary>
            IntPtr class_ref;

            static Delegate cb_onRangeSeekBarValuesChanged_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II;
            /// <summary>
            /// Instance fields rather than static ones, because each invoker looks methods up on
            /// its own class_ref, and two invokers may wrap objects of different classes whose
            /// method IDs differ.
            /// </summary>
            IntPtr id_onRangeSeekBarValuesChanged_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II;

            static Delegate cb_onRangeSeekBarValuesChangedDone_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II;
            IntPtr id_onRangeSeekBarValuesChangedDone_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II;

            /// <summary>
            /// Validate runs inside the base argument list, so a handle of the wrong type is
            /// rejected before the base takes it over. The body then fetches the object's class,
            /// promotes that local reference to a global one that outlives this call, and deletes
            /// the local one so local references do not pile up.
            /// </summary>
            public IOnRangeSeekBarChangeListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
                class_ref = JNIEnv.NewGlobalRef(local_ref);
                JNIEnv.DeleteLocalRef(local_ref);
            }

            /// <summary>
            /// Looked up once when the type is initialised and used only by Validate. The new
            /// modifier hides the inherited member of the same name.
            /// </summary>
            new static IntPtr java_class_ref = JNIEnv.FindClass("com/gardanex/thirdpartycomponent/RangeSeekBar$OnRangeSeekBarChangeListener");
            /// <summary>
            /// Delegates to the general GetObject for the interface type, passing transfer on
            /// unchanged, so ownership of the handle follows the caller's choice.
            /// </summary>
            public static new IOnRangeSeekBarChangeListener GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnRangeSeekBarChangeListener>(handle, transfer);
            }

            /// <summary>
            /// Throws InvalidCastException naming both the actual Java class and the expected
            /// interface when the object does not implement the listener. Otherwise it returns the
            /// handle unchanged for the base constructor.
            /// </summary>
            static IntPtr Validate(IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance(handle), "com.gardanex.thirdpartycomponent.RangeSeekBar.OnRangeSeekBarChangeListener"));
                return handle;
            }

            /// <summary>
            /// Deletes the global class reference and zeroes it, so a second Dispose skips the
            /// delete instead of freeing it twice. The base dispose then runs and releases the
            /// object handle itself.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef(class_ref);
                class_ref = IntPtr.Zero;
                base.Dispose(disposing);
            }

            /// <summary>
            /// The threshold class here is the per-instance class_ref, not the interface class,
            /// matching where the method IDs were found.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override Type ThresholdType
            {
                get { return typeof(IOnRangeSeekBarChangeListenerInvoker); }
            }

#pragma warning disable 0169
            /// <summary>
            /// Connector for Java calls to onRangeSeekBarValuesChanged on a managed implementation.
            /// The delegate type adds an IntPtr for the bar and the two int values to the usual
            /// environment and this pointers.
            /// </summary>
            static Delegate GetOnRangeSeekBarValuesChanged_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_IIHandler()
            {
                if (cb_onRangeSeekBarValuesChanged_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II == null)
                    cb_onRangeSeekBarValuesChanged_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int, int>)n_OnRangeSeekBarValuesChanged_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II);
                return cb_onRangeSeekBarValuesChanged_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II;
            }

            /// <summary>
            /// Converts both the listener handle and the bar handle to managed objects without
            /// taking ownership, since both references belong to the JNI call. It then calls the
            /// interface method, so a managed class implementing the listener receives the
            /// callback.
            /// </summary>
            static void n_OnRangeSeekBarValuesChanged_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II(IntPtr jnienv, IntPtr native__this, IntPtr native_rangeSeekBar, int minValue, int maxValue)
            {
                global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar.IOnRangeSeekBarChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar.IOnRangeSeekBarChangeListener>(native__this, JniHandleOwnership.DoNotTransfer);
                global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar rangeSeekBar = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native_rangeSeekBar, JniHandleOwnership.DoNotTransfer);
                __this.OnRangeSeekBarValuesChanged(rangeSeekBar, minValue, maxValue);
            }
#pragma warning restore 0169

            /// <summary>
            /// Managed-to-Java direction. The ID is found on the implementing class on the first
            /// call, and the JValues pass the bar as its handle, followed by the two ints in
            /// signature order. There is no non-virtual branch, because the call must reach the
            /// implementing class's own method.
            /// </summary>
            public void OnRangeSeekBarValuesChanged(global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar rangeSeekBar, int minValue, int maxValue)
            {
                if (id_onRangeSeekBarValuesChanged_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II == IntPtr.Zero)
                    id_onRangeSeekBarValuesChanged_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II = JNIEnv.GetMethodID(class_ref, "onRangeSeekBarValuesChanged", "(Lcom/gardanex/thirdpartycomponent/RangeSeekBar;II)V");
                JNIEnv.CallVoidMethod(Handle, id_onRangeSeekBarValuesChanged_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II, new JValue(rangeSeekBar), new JValue(minValue), new JValue(maxValue));
            }

#pragma warning disable 0169
            /// <summary>
            /// Connector for the done callback, built and cached exactly like the change callback's
            /// but kept in its own static field.
            /// </summary>
            static Delegate GetOnRangeSeekBarValuesChangedDone_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_IIHandler()
            {
                if (cb_onRangeSeekBarValuesChangedDone_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II == null)
                    cb_onRangeSeekBarValuesChangedDone_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int, int>)n_OnRangeSeekBarValuesChangedDone_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II);
                return cb_onRangeSeekBarValuesChangedDone_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II;
            }

            /// <summary>
            /// Same conversion as the change entry point, then a call to the done method, so a
            /// managed implementation receives both callbacks through separate paths.
            /// </summary>
            static void n_OnRangeSeekBarValuesChangedDone_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II(IntPtr jnienv, IntPtr native__this, IntPtr native_rangeSeekBar, int minValue, int maxValue)
            {
                global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar.IOnRangeSeekBarChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar.IOnRangeSeekBarChangeListener>(native__this, JniHandleOwnership.DoNotTransfer);
                global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar rangeSeekBar = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native_rangeSeekBar, JniHandleOwnership.DoNotTransfer);
                __this.OnRangeSeekBarValuesChangedDone(rangeSeekBar, minValue, maxValue);
            }
#pragma warning restore 0169

            /// <summary>
            /// Uses its own cached ID, because the two callbacks are distinct Java methods even
            /// though they share a signature.
            /// </summary>
            public void OnRangeSeekBarValuesChangedDone(global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar rangeSeekBar, int minValue, int maxValue)
            {
                if (id_onRangeSeekBarValuesChangedDone_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II == IntPtr.Zero)
                    id_onRangeSeekBarValuesChangedDone_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II = JNIEnv.GetMethodID(class_ref, "onRangeSeekBarValuesChangedDone", "(Lcom/gardanex/thirdpartycomponent/RangeSeekBar;II)V");
                JNIEnv.CallVoidMethod(Handle, id_onRangeSeekBarValuesChangedDone_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_II, new JValue(rangeSeekBar), new JValue(minValue), new JValue(maxValue));
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar$Thumb']"
        [Register("com/gardanex/thirdpartycomponent/RangeSeekBar$Thumb", DoNotGenerateAcw = true)]
        public sealed class Thumb : global::Java.Lang.Enum
        {
            /// <summary>
            /// Static field ID for the MAX constant of the Java Thumb enum. It is cached on the
            /// first access from either the getter or the setter.
            /// </summary>
            static IntPtr MAX_jfieldId;

            internal static new IntPtr java_class_handle;

            /// <summary>
            /// Thumb resolves its own nested Java enum class. The new modifier on both members
            /// hides the inherited ones, so the lookup does not fall back to a parent class.
            /// </summary>
            internal static new IntPtr class_ref
            {
                get
                {
                    return JNIEnv.FindClass("com/gardanex/thirdpartycomponent/RangeSeekBar$Thumb", ref java_class_handle);
                }
            }

            /// <summary>
            /// Thumb is sealed, so for any Thumb instance GetType() equals ThresholdType.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get
                {
                    return class_ref;
                }
            }

            protected override Type ThresholdType
            {
                get
                {
                    return typeof(Thumb);
                }
            }

            /// <summary>
            /// Wraps an existing Java enum object and creates nothing on the Java side. Being
            /// internal, it is not callable from other assemblies, which obtain Thumb values
            /// through Max and Min or from Java calls.
            /// </summary>
            internal Thumb(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Reads the static MAX field on every access. The signature string is the field's Java
            /// type, which is the Thumb enum itself.
            /// </summary>
            [Register("MAX")]
            public static global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar.Thumb Max
            {
                get
                {
                    if (MAX_jfieldId == IntPtr.Zero)
                        MAX_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MAX", "Lcom/gardanex/thirdpartycomponent/RangeSeekBar$Thumb;");
                    // GetStaticObjectField returns a new local reference, and TransferLocalRef
                    // hands it to GetObject, so the returned wrapper owns that reference and frees
                    // it.
                    IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, MAX_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar.Thumb>(__ret, JniHandleOwnership.TransferLocalRef);
                }
                // Writes the static field through JNI. ToLocalJniHandle makes a local reference to
                // the value's Java object, and that reference is deleted right after the write, so
                // repeated sets do not accumulate local references.
                set
                {
                    if (MAX_jfieldId == IntPtr.Zero)
                        MAX_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MAX", "Lcom/gardanex/thirdpartycomponent/RangeSeekBar$Thumb;");

                    IntPtr local_value = JNIEnv.ToLocalJniHandle(value);
                    JNIEnv.SetStaticField(class_ref, MAX_jfieldId, local_value);
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }

            /// <summary>
            /// Field ID cache for MIN, filled on the first access the same way as MAX_jfieldId.
            /// </summary>
            static IntPtr MIN_jfieldId;
            [Register("MIN")]
            public static global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar.Thumb Min
            {
                get
                {
                    if (MIN_jfieldId == IntPtr.Zero)
                        MIN_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MIN", "Lcom/gardanex/thirdpartycomponent/RangeSeekBar$Thumb;");
                    // Fetches the current MIN object as a fresh local reference on each read, so
                    // callers see whatever value the Java field holds at that moment.
                    IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, MIN_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar.Thumb>(__ret, JniHandleOwnership.TransferLocalRef);
                }
                // Mirrors the MAX setter: a local reference is made, written and deleted within
                // the same call.
                set
                {
                    if (MIN_jfieldId == IntPtr.Zero)
                        MIN_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MIN", "Lcom/gardanex/thirdpartycomponent/RangeSeekBar$Thumb;");
                    IntPtr local_value = JNIEnv.ToLocalJniHandle(value);
                    JNIEnv.SetStaticField(class_ref, MIN_jfieldId, local_value);
                    JNIEnv.DeleteLocalRef(local_value);
                }
            }

        }

        // Metadata.xml XPath interface reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/interface[@name='RangeSeekBar.OnRangeSeekBarChangeListener']"
        [Register("mono/com/gardanex/thirdpartycomponent/RangeSeekBar_OnRangeSeekBarChangeListenerImplementor")]
        internal sealed class IOnRangeSeekBarChangeListenerImplementor : global::Java.Lang.Object, IOnRangeSeekBarChangeListener
        {

            /// <summary>
            /// Passed as sender to every handler. The factory below sets it to the RangeSeekBar
            /// that installed this implementor.
            /// </summary>
            object sender;

            /// <summary>
            /// Creates a Java object of the implementor class through its no-argument constructor
            /// and takes over the local reference. That Java object is what receives the listener
            /// callbacks and calls the two methods below.
            /// </summary>
            public IOnRangeSeekBarChangeListenerImplementor(object sender) :
                base(
                        JNIEnv.CreateInstance("mono/com/gardanex/thirdpartycomponent/RangeSeekBar_OnRangeSeekBarChangeListenerImplementor", "()V"),
                        JniHandleOwnership.TransferLocalRef) { this.sender = sender; }

            /// <summary>
            /// A public delegate field rather than an event, so that the event accessors on
            /// RangeSeekBar can add and remove handlers with += and -= through the helper's
            /// lambdas.
            /// </summary>
            public EventHandler<RangeSeekBarValuesChangedEventArgs> OnRangeSeekBarValuesChangedHandler;
            /// <summary>
            /// Builds a fresh RangeSeekBarValuesChangedEventArgs for each call and invokes every
            /// attached handler with sender. With no handler attached, the callback does nothing.
            /// </summary>
            public void OnRangeSeekBarValuesChanged(global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar rangeSeekBar, int minValue, int maxValue)
            {
                if (OnRangeSeekBarValuesChangedHandler != null)
                    OnRangeSeekBarValuesChangedHandler(sender, new RangeSeekBarValuesChangedEventArgs(rangeSeekBar, minValue, maxValue));
            }

            /// <summary>
            /// Holds the handlers for the done event separately, so the two events can be
            /// subscribed independently on one shared implementor.
            /// </summary>
            public EventHandler<RangeSeekBarValuesChangedDoneEventArgs> OnRangeSeekBarValuesChangedDoneHandler;
            /// <summary>
            /// Same pattern as the change callback, but it raises
            /// RangeSeekBarValuesChangedDoneEventArgs to the done handlers only.
            /// </summary>
            public void OnRangeSeekBarValuesChangedDone(global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar rangeSeekBar, int minValue, int maxValue)
            {
                if (OnRangeSeekBarValuesChangedDoneHandler != null)
                    OnRangeSeekBarValuesChangedDoneHandler(sender, new RangeSeekBarValuesChangedDoneEventArgs(rangeSeekBar, minValue, maxValue));
            }

            /// <summary>
            /// Returns true only when both delegate fields are null, so the shared listener is
            /// treated as empty only after the last handler of either event is gone. With one
            /// handler on each event, removing the change handler still leaves this false, because
            /// the done handler remains.
            /// </summary>
            internal static bool __IsEmpty(IOnRangeSeekBarChangeListenerImplementor value)
            {
                return (value.OnRangeSeekBarValuesChangedHandler == null && value.OnRangeSeekBarValuesChangedDoneHandler == null);
            }
        }

        /// <summary>
        /// Carries the three callback arguments to handlers. The values are copied into private
        /// fields at construction and exposed only through getters, so handlers cannot alter them.
        /// </summary>
        public class RangeSeekBarValuesChangedEventArgs : global::System.EventArgs
        {
            public RangeSeekBarValuesChangedEventArgs(global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar rangeSeekBar, int minValue, int maxValue)
            {
                this.rangeSeekBar = rangeSeekBar;
                this.minValue = minValue;
                this.maxValue = maxValue;
            }

            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar rangeSeekBar;
            public global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar RangeSeekBar
            {
                get { return rangeSeekBar; }
            }

            int minValue;
            public int MinValue
            {
                get { return minValue; }
            }

            int maxValue;
            public int MaxValue
            {
                get { return maxValue; }
            }
        }

        /// <summary>
        /// Same shape as RangeSeekBarValuesChangedEventArgs, but a separate type so handlers for
        /// the two events have distinct signatures.
        /// </summary>
        public class RangeSeekBarValuesChangedDoneEventArgs : global::System.EventArgs
        {
            public RangeSeekBarValuesChangedDoneEventArgs(global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar rangeSeekBar, int minValue, int maxValue)
            {
                this.rangeSeekBar = rangeSeekBar;
                this.minValue = minValue;
                this.maxValue = maxValue;
            }

            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar rangeSeekBar;
            public global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar RangeSeekBar
            {
                get { return rangeSeekBar; }
            }

            int minValue;
            public int MinValue
            {
                get { return minValue; }
            }

            int maxValue;
            public int MaxValue
            {
                get { return maxValue; }
            }
        }

        /// <summary>
        /// Adding a handler goes through AndroidEventHelper. It reuses the implementor in the weak
        /// reference while that implementor is still alive, and otherwise creates one with the
        /// factory and installs it through SetOnRangeSeekBarChangeListener. The lambda then
        /// attaches value to the change delegate.
        /// </summary>
        public event EventHandler<RangeSeekBarValuesChangedEventArgs> RangeSeekBarValuesChanged
        {
            add
            {
                global::Java.Interop.AndroidEventHelper.AddEventHandler<IOnRangeSeekBarChangeListener, IOnRangeSeekBarChangeListenerImplementor>(
                        ref weak_implementor_SetOnRangeSeekBarChangeListener,
                        __CreateIOnRangeSeekBarChangeListenerImplementor,
                        SetOnRangeSeekBarChangeListener,
                        (__h) => __h.OnRangeSeekBarValuesChangedHandler += value);
            }
            // Removal detaches value from the shared implementor. Passing __IsEmpty lets the
            // helper tell when neither event has handlers left, and it uses the same setter to
            // take the listener down.
            remove
            {
                global::Java.Interop.AndroidEventHelper.RemoveEventHandler<IOnRangeSeekBarChangeListener, IOnRangeSeekBarChangeListenerImplementor>(
                        ref weak_implementor_SetOnRangeSeekBarChangeListener,
                        IOnRangeSeekBarChangeListenerImplementor.__IsEmpty,
                        SetOnRangeSeekBarChangeListener,
                        (__h) => __h.OnRangeSeekBarValuesChangedHandler -= value);
            }
        }

        /// <summary>
        /// Shares the implementor and the weak reference with RangeSeekBarValuesChanged, so
        /// subscribing to both events installs one Java listener, not two.
        /// </summary>
        public event EventHandler<RangeSeekBarValuesChangedDoneEventArgs> RangeSeekBarValuesChangedDone
        {
            add
            {
                global::Java.Interop.AndroidEventHelper.AddEventHandler<IOnRangeSeekBarChangeListener, IOnRangeSeekBarChangeListenerImplementor>(
                        ref weak_implementor_SetOnRangeSeekBarChangeListener,
                        __CreateIOnRangeSeekBarChangeListenerImplementor,
                        SetOnRangeSeekBarChangeListener,
                        (__h) => __h.OnRangeSeekBarValuesChangedDoneHandler += value);
            }
            // Only the done delegate is changed here. The shared listener stays in place while any
            // change handler is still attached, because __IsEmpty checks both fields.
            remove
            {
                global::Java.Interop.AndroidEventHelper.RemoveEventHandler<IOnRangeSeekBarChangeListener, IOnRangeSeekBarChangeListenerImplementor>(
                        ref weak_implementor_SetOnRangeSeekBarChangeListener,
                        IOnRangeSeekBarChangeListenerImplementor.__IsEmpty,
                        SetOnRangeSeekBarChangeListener,
                        (__h) => __h.OnRangeSeekBarValuesChangedDoneHandler -= value);
            }
        }

        /// <summary>
        /// Weak, so this field alone does not keep the implementor alive. Both events read and
        /// update it through the helper's ref parameter, and if it has been collected, the next add
        /// creates a new implementor.
        /// </summary>
        System.WeakReference weak_implementor_SetOnRangeSeekBarChangeListener;

        /// <summary>
        /// Factory handed to the helper. Passing this makes the view the sender of every event
        /// raised through the implementor.
        /// </summary>
        IOnRangeSeekBarChangeListenerImplementor __CreateIOnRangeSeekBarChangeListenerImplementor()
        {
            return new IOnRangeSeekBarChangeListenerImplementor(this);
        }

        /// <summary>
        /// Delegate cache for getSelectedMaxValue, an int getter.
        /// </summary>
        static Delegate cb_getSelectedMaxValue;
#pragma warning disable 0169
        static Delegate GetGetSelectedMaxValueHandler()
        {
            if (cb_getSelectedMaxValue == null)
                cb_getSelectedMaxValue = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetSelectedMaxValue);
            return cb_getSelectedMaxValue;
        }

        static int n_GetSelectedMaxValue(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            return __this.SelectedMaxValue;
        }

        static Delegate cb_setSelectedMaxValue_I;
        static Delegate GetSetSelectedMaxValue_IHandler()
        {
            if (cb_setSelectedMaxValue_I == null)
                cb_setSelectedMaxValue_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetSelectedMaxValue_I);
            return cb_setSelectedMaxValue_I;
        }

        /// <summary>
        /// Java-to-managed entry for setSelectedMaxValue. The int goes through the managed property
        /// so that an override can observe or replace the Java body.
        /// </summary>
        static void n_SetSelectedMaxValue_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            __this.SelectedMaxValue = p0;
        }
#pragma warning restore 0169

        static IntPtr id_getSelectedMaxValue;
        static IntPtr id_setSelectedMaxValue_I;
        /// <summary>
        /// An int forwarded to getSelectedMaxValue and setSelectedMaxValue. Unlike the absolute
        /// bounds, which are read-only doubles, the selected values are ints and can be set. Any
        /// clamping against the bounds happens in the Java object, not here.
        /// </summary>
        public virtual unsafe int SelectedMaxValue
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='getSelectedMaxValue' and count(parameter)=0]"
            [Register("getSelectedMaxValue", "()I", "GetGetSelectedMaxValueHandler")]
            get
            {
                if (id_getSelectedMaxValue == IntPtr.Zero)
                    id_getSelectedMaxValue = JNIEnv.GetMethodID(class_ref, "getSelectedMaxValue", "()I");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getSelectedMaxValue);
                else
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, id_getSelectedMaxValue);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='setSelectedMaxValue' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register("setSelectedMaxValue", "(I)V", "GetSetSelectedMaxValue_IHandler")]
            set
            {
                if (id_setSelectedMaxValue_I == IntPtr.Zero)
                    id_setSelectedMaxValue_I = JNIEnv.GetMethodID(class_ref, "setSelectedMaxValue", "(I)V");
                // Passes value as the single int argument of the (I)V signature. Whether setting
                // it triggers the listener callbacks is up to the Java object.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setSelectedMaxValue_I, new JValue(value));
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_setSelectedMaxValue_I, new JValue(value));
            }
        }

        /// <summary>
        /// Delegate cache for getSelectedMinValue, mirroring the maximum's.
        /// </summary>
        static Delegate cb_getSelectedMinValue;
#pragma warning disable 0169
        static Delegate GetGetSelectedMinValueHandler()
        {
            if (cb_getSelectedMinValue == null)
                cb_getSelectedMinValue = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetSelectedMinValue);
            return cb_getSelectedMinValue;
        }

        static int n_GetSelectedMinValue(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            return __this.SelectedMinValue;
        }

        static Delegate cb_setSelectedMinValue_I;
        static Delegate GetSetSelectedMinValue_IHandler()
        {
            if (cb_setSelectedMinValue_I == null)
                cb_setSelectedMinValue_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetSelectedMinValue_I);
            return cb_setSelectedMinValue_I;
        }

        /// <summary>
        /// Forwards the Java int argument to the managed setter unchanged.
        /// </summary>
        static void n_SetSelectedMinValue_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            __this.SelectedMinValue = p0;
        }
#pragma warning restore 0169

        static IntPtr id_getSelectedMinValue;
        static IntPtr id_setSelectedMinValue_I;
        /// <summary>
        /// The selected minimum is forwarded like SelectedMaxValue. The two values are sent in
        /// separate calls, and their order relative to each other is not checked on this side.
        /// </summary>
        public virtual unsafe int SelectedMinValue
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='getSelectedMinValue' and count(parameter)=0]"
            [Register("getSelectedMinValue", "()I", "GetGetSelectedMinValueHandler")]
            get
            {
                if (id_getSelectedMinValue == IntPtr.Zero)
                    id_getSelectedMinValue = JNIEnv.GetMethodID(class_ref, "getSelectedMinValue", "()I");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getSelectedMinValue);
                else
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, id_getSelectedMinValue);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='setSelectedMinValue' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register("setSelectedMinValue", "(I)V", "GetSetSelectedMinValue_IHandler")]
            set
            {
                if (id_setSelectedMinValue_I == IntPtr.Zero)
                    id_setSelectedMinValue_I = JNIEnv.GetMethodID(class_ref, "setSelectedMinValue", "(I)V");
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setSelectedMinValue_I, new JValue(value));
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_setSelectedMinValue_I, new JValue(value));
            }
        }

        /// <summary>
        /// Delegate cache for getSensibilityPadding, an int getter.
        /// </summary>
        static Delegate cb_getSensibilityPadding;
#pragma warning disable 0169
        static Delegate GetGetSensibilityPaddingHandler()
        {
            if (cb_getSensibilityPadding == null)
                cb_getSensibilityPadding = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetSensibilityPadding);
            return cb_getSensibilityPadding;
        }

        static int n_GetSensibilityPadding(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            return __this.SensibilityPadding;
        }

        static Delegate cb_setSensibilityPadding_I;
        static Delegate GetSetSensibilityPadding_IHandler()
        {
            if (cb_setSensibilityPadding_I == null)
                cb_setSensibilityPadding_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetSensibilityPadding_I);
            return cb_setSensibilityPadding_I;
        }

        /// <summary>
        /// Java-to-managed entry for setSensibilityPadding, passing the int through the managed
        /// property.
        /// </summary>
        static void n_SetSensibilityPadding_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            __this.SensibilityPadding = p0;
        }
#pragma warning restore 0169

        static IntPtr id_getSensibilityPadding;
        static IntPtr id_setSensibilityPadding_I;
        /// <summary>
        /// An int forwarded to the Java getter and setter of the same name. Its unit and effect are
        /// defined by the Java object, and no range is checked here.
        /// </summary>
        public virtual unsafe int SensibilityPadding
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='getSensibilityPadding' and count(parameter)=0]"
            [Register("getSensibilityPadding", "()I", "GetGetSensibilityPaddingHandler")]
            get
            {
                if (id_getSensibilityPadding == IntPtr.Zero)
                    id_getSensibilityPadding = JNIEnv.GetMethodID(class_ref, "getSensibilityPadding", "()I");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getSensibilityPadding);
                else
                    return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, id_getSensibilityPadding);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='setSensibilityPadding' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register("setSensibilityPadding", "(I)V", "GetSetSensibilityPadding_IHandler")]
            set
            {
                if (id_setSensibilityPadding_I == IntPtr.Zero)
                    id_setSensibilityPadding_I = JNIEnv.GetMethodID(class_ref, "setSensibilityPadding", "(I)V");
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setSensibilityPadding_I, new JValue(value));
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_setSensibilityPadding_I, new JValue(value));
            }
        }

        /// <summary>
        /// Only a setter exists for the normalized maximum, so there is one delegate and connector
        /// and no property.
        /// </summary>
        static Delegate cb_setNormalizedMaxValue_D;
#pragma warning disable 0169
        static Delegate GetSetNormalizedMaxValue_DHandler()
        {
            if (cb_setNormalizedMaxValue_D == null)
                cb_setNormalizedMaxValue_D = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, double>)n_SetNormalizedMaxValue_D);
            return cb_setNormalizedMaxValue_D;
        }

        /// <summary>
        /// Entry from Java. It calls the virtual method so that a managed override receives the
        /// double argument.
        /// </summary>
        static void n_SetNormalizedMaxValue_D(IntPtr jnienv, IntPtr native__this, double p0)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetNormalizedMaxValue(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// ID cache for setNormalizedMaxValue, whose (D)V signature takes a single double.
        /// </summary>
        static IntPtr id_setNormalizedMaxValue_D;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='setNormalizedMaxValue' and count(parameter)=1 and parameter[1][@type='double']]"
        [Register("setNormalizedMaxValue", "(D)V", "GetSetNormalizedMaxValue_DHandler")]
        public virtual unsafe void SetNormalizedMaxValue(double p0)
        {
            // p0 is passed as-is. This side neither checks nor converts its range, so any limits
            // are those of the Java method.
            if (id_setNormalizedMaxValue_D == IntPtr.Zero)
                id_setNormalizedMaxValue_D = JNIEnv.GetMethodID(class_ref, "setNormalizedMaxValue", "(D)V");
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setNormalizedMaxValue_D, new JValue(p0));
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_setNormalizedMaxValue_D, new JValue(p0));
        }

        /// <summary>
        /// Counterpart delegate for the normalized minimum, again setter-only.
        /// </summary>
        static Delegate cb_setNormalizedMinValue_D;
#pragma warning disable 0169
        static Delegate GetSetNormalizedMinValue_DHandler()
        {
            if (cb_setNormalizedMinValue_D == null)
                cb_setNormalizedMinValue_D = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, double>)n_SetNormalizedMinValue_D);
            return cb_setNormalizedMinValue_D;
        }

        static void n_SetNormalizedMinValue_D(IntPtr jnienv, IntPtr native__this, double p0)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetNormalizedMinValue(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// ID cache for setNormalizedMinValue, with the same (D)V signature as the maximum setter.
        /// </summary>
        static IntPtr id_setNormalizedMinValue_D;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='setNormalizedMinValue' and count(parameter)=1 and parameter[1][@type='double']]"
        [Register("setNormalizedMinValue", "(D)V", "GetSetNormalizedMinValue_DHandler")]
        public virtual unsafe void SetNormalizedMinValue(double p0)
        {
            // Same unchecked forwarding of the double as SetNormalizedMaxValue. The two setters
            // share no state and can be called in either order from this side.
            if (id_setNormalizedMinValue_D == IntPtr.Zero)
                id_setNormalizedMinValue_D = JNIEnv.GetMethodID(class_ref, "setNormalizedMinValue", "(D)V");
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setNormalizedMinValue_D, new JValue(p0));
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_setNormalizedMinValue_D, new JValue(p0));
        }

        /// <summary>
        /// Delegate cache for the Java listener setter, which takes one object argument and so is
        /// typed with a single extra IntPtr.
        /// </summary>
        static Delegate cb_setOnRangeSeekBarChangeListener_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_OnRangeSeekBarChangeListener_;
#pragma warning disable 0169
        static Delegate GetSetOnRangeSeekBarChangeListener_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_OnRangeSeekBarChangeListener_Handler()
        {
            if (cb_setOnRangeSeekBarChangeListener_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_OnRangeSeekBarChangeListener_ == null)
                cb_setOnRangeSeekBarChangeListener_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_OnRangeSeekBarChangeListener_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetOnRangeSeekBarChangeListener_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_OnRangeSeekBarChangeListener_);
            return cb_setOnRangeSeekBarChangeListener_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_OnRangeSeekBarChangeListener_;
        }

        /// <summary>
        /// Java-to-managed entry. The listener handle is mapped to the managed interface before the
        /// possibly overridden SetOnRangeSeekBarChangeListener is called, and DoNotTransfer leaves
        /// the reference with the JNI call.
        /// </summary>
        static void n_SetOnRangeSeekBarChangeListener_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_OnRangeSeekBarChangeListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar __this = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar>(native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar.IOnRangeSeekBarChangeListener p0 = global::Java.Lang.Object.GetObject<global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar.IOnRangeSeekBarChangeListener>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetOnRangeSeekBarChangeListener(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// ID cache for the listener setter. Its signature names the nested Java interface with the
        /// $ separator, which must match the Java class name exactly.
        /// </summary>
        static IntPtr id_setOnRangeSeekBarChangeListener_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_OnRangeSeekBarChangeListener_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.gardanex.thirdpartycomponent']/class[@name='RangeSeekBar']/method[@name='setOnRangeSeekBarChangeListener' and count(parameter)=1 and parameter[1][@type='com.gardanex.thirdpartycomponent.RangeSeekBar.OnRangeSeekBarChangeListener']]"
        [Register("setOnRangeSeekBarChangeListener", "(Lcom/gardanex/thirdpartycomponent/RangeSeekBar$OnRangeSeekBarChangeListener;)V", "GetSetOnRangeSeekBarChangeListener_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_OnRangeSeekBarChangeListener_Handler")]
        public virtual unsafe void SetOnRangeSeekBarChangeListener(global::Com.Gardanex.Thirdpartycomponent.RangeSeekBar.IOnRangeSeekBarChangeListener p0)
        {
            // Called directly or by the event accessors through the helper, so both ways of
            // listening pass through this one Java setter and its single cached ID.
            if (id_setOnRangeSeekBarChangeListener_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_OnRangeSeekBarChangeListener_ == IntPtr.Zero)
                id_setOnRangeSeekBarChangeListener_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_OnRangeSeekBarChangeListener_ = JNIEnv.GetMethodID(class_ref, "setOnRangeSeekBarChangeListener", "(Lcom/gardanex/thirdpartycomponent/RangeSeekBar$OnRangeSeekBarChangeListener;)V");
            // p0 is wrapped in a JValue that carries its Java handle. The dispatch choice matches
            // that of every other member of RangeSeekBar.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setOnRangeSeekBarChangeListener_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_OnRangeSeekBarChangeListener_, new JValue(p0));
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_setOnRangeSeekBarChangeListener_Lcom_gardanex_thirdpartycomponent_RangeSeekBar_OnRangeSeekBarChangeListener_, new JValue(p0));
        }

    }
}
