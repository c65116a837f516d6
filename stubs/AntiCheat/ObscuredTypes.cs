// Stand-in for the anti-cheat kit's obscured types (CodeStage.AntiCheat.ObscuredTypes): plain value
// wrappers with the conversions the scripts use; nothing is encrypted.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    // Exactly one implicit conversion to an integral type (int), so a switch on it takes int cases.
    public struct ObscuredInt : IFormattable
    {
        readonly int value;
        ObscuredInt(int value) { this.value = value; }
        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.value; }
        public static implicit operator ObscuredFloat(ObscuredInt value) { return value.value; }
        public static ObscuredInt operator ++(ObscuredInt a) { return a.value + 1; }
        public static ObscuredInt operator --(ObscuredInt a) { return a.value - 1; }
        public override string ToString() { return value.ToString(); }
        public string ToString(string format, IFormatProvider provider) { return value.ToString(format, provider); }
    }

    public struct ObscuredFloat : IFormattable
    {
        readonly float value;
        ObscuredFloat(float value) { this.value = value; }
        public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
        public static implicit operator float(ObscuredFloat value) { return value.value; }
        public override string ToString() { return value.ToString(); }
        public string ToString(string format) { return value.ToString(format); }
        public string ToString(string format, IFormatProvider provider) { return value.ToString(format, provider); }
    }

    public struct ObscuredBool
    {
        readonly bool value;
        ObscuredBool(bool value) { this.value = value; }
        public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
        public static implicit operator bool(ObscuredBool value) { return value.value; }
        public override string ToString() { return value.ToString(); }
    }

    public sealed class ObscuredString
    {
        readonly string value;
        ObscuredString(string value) { this.value = value; }
        public static implicit operator ObscuredString(string value) { return value == null ? null : new ObscuredString(value); }
        public static implicit operator string(ObscuredString value) { return ReferenceEquals(value, null) ? null : value.value; }
        public static bool operator ==(ObscuredString a, ObscuredString b) { return (string)a == (string)b; }
        public static bool operator !=(ObscuredString a, ObscuredString b) { return !(a == b); }
        public override bool Equals(object other) { return other is ObscuredString && this == (ObscuredString)other; }
        public override int GetHashCode() { return value.GetHashCode(); }
        public override string ToString() { return value; }
    }

    public struct ObscuredVector3
    {
        readonly Vector3 value;
        ObscuredVector3(Vector3 value) { this.value = value; }
        public static implicit operator ObscuredVector3(Vector3 value) { return new ObscuredVector3(value); }
        public static implicit operator Vector3(ObscuredVector3 value) { return value.value; }
        public static ObscuredVector3 operator *(ObscuredVector3 a, float d) { return a.value * d; }
    }
}

namespace CodeStage.AntiCheat.Genuine.CodeHash
{
    /// <summary>
    /// Empty in this stub. The anti-cheat kit's generator computes a hash of the build's code for
    /// genuineness checks, and nothing of that exists here.
    /// </summary>
    public class CodeHashGenerator { }
}
