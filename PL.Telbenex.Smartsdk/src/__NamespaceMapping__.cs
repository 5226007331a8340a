// The native-method delegate types of this binding, one per JNI shape; the binding generator emits them
// into each binding assembly (P: the JNIEnv and the object or class, L: an object reference).
using System;

/// <summary>
/// After PP, the parameter letters follow JNI signatures. B is a Java byte, carried as sbyte
/// because Java bytes are signed, and J is a Java long. The letter after the last underscore is the
/// return type, and L there means an object reference as IntPtr.
/// </summary>
delegate IntPtr _JniMarshal_PPBJ_L (IntPtr jnienv, IntPtr klass, sbyte p0, long p1);
delegate int _JniMarshal_PPBLJ_I (IntPtr jnienv, IntPtr klass, sbyte p0, IntPtr p1, long p2);
delegate int _JniMarshal_PPBL_I (IntPtr jnienv, IntPtr klass, sbyte p0, IntPtr p1);
delegate IntPtr _JniMarshal_PPB_L (IntPtr jnienv, IntPtr klass, sbyte p0);
/// <summary>
/// D stands for a Java double in either place, here the only argument.
/// </summary>
delegate IntPtr _JniMarshal_PPD_L (IntPtr jnienv, IntPtr klass, double p0);
delegate int _JniMarshal_PPIIJ_I (IntPtr jnienv, IntPtr klass, int p0, int p1, long p2);
delegate int _JniMarshal_PPII_I (IntPtr jnienv, IntPtr klass, int p0, int p1);
delegate IntPtr _JniMarshal_PPIJ_L (IntPtr jnienv, IntPtr klass, int p0, long p1);
delegate void _JniMarshal_PPIJ_V (IntPtr jnienv, IntPtr klass, int p0, long p1);
/// <summary>
/// Z is a Java boolean, marshalled as bool; this one takes an int and a long and returns a boolean.
/// </summary>
delegate bool _JniMarshal_PPIJ_Z (IntPtr jnienv, IntPtr klass, int p0, long p1);
delegate int _JniMarshal_PPILJ_I (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1, long p2);
delegate IntPtr _JniMarshal_PPILJ_L (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1, long p2);
/// <summary>
/// Parameters read left to right: an int, two object references, then an int, returning a boolean.
/// </summary>
delegate bool _JniMarshal_PPILLI_Z (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1, IntPtr p2, int p3);
delegate int _JniMarshal_PPIL_I (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1);
delegate IntPtr _JniMarshal_PPI_L (IntPtr jnienv, IntPtr klass, int p0);
/// <summary>
/// V marks a void return.
/// </summary>
delegate void _JniMarshal_PPI_V (IntPtr jnienv, IntPtr klass, int p0);
delegate IntPtr _JniMarshal_PPJ_L (IntPtr jnienv, IntPtr klass, long p0);
delegate void _JniMarshal_PPJ_V (IntPtr jnienv, IntPtr klass, long p0);
delegate bool _JniMarshal_PPJ_Z (IntPtr jnienv, IntPtr klass, long p0);
delegate IntPtr _JniMarshal_PPLI_L (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
delegate int _JniMarshal_PPLJ_I (IntPtr jnienv, IntPtr klass, IntPtr p0, long p1);
delegate IntPtr _JniMarshal_PPLJ_L (IntPtr jnienv, IntPtr klass, IntPtr p0, long p1);
delegate void _JniMarshal_PPLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
delegate int _JniMarshal_PPL_I (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate IntPtr _JniMarshal_PPZ_L (IntPtr jnienv, IntPtr klass, bool p0);
/// <summary>
/// With nothing between PP and the return letter, the method takes no arguments beyond the JNI
/// environment and the object or class; this one returns a double.
/// </summary>
delegate double _JniMarshal_PP_D (IntPtr jnienv, IntPtr klass);
delegate int _JniMarshal_PP_I (IntPtr jnienv, IntPtr klass);
delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
