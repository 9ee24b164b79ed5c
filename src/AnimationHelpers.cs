using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Static helpers that edit curves through ref parameters and convert curves to and from delimited
/// text. Most members index keys[0] and the last key, so they need a curve with at least one key.
/// </summary>
public static class AnimationHelpers
{
    /// <summary>
    /// Character delimiter for serializing individual <see cref="Keyframe"/> objects with <see cref="SerializeString"/>.
    /// </summary>
    public static readonly char serializationKeyframeDelimiter = ',';
    /// <summary>
    /// Character delimiter for serializing properties of <see cref="AnimationCurve"/> objects with <see cref="SerializeString"/>.
    /// </summary>
    public static readonly char serializationCurvePropertyDelimiter = '|';

    /// <summary>
    /// Returns whether or not two <see cref="AnimationCurve"/>s are equal, based on keyframe data.
    /// </summary>
    public static bool AreCurvesEqual(AnimationCurve c1, AnimationCurve c2)
    {
        if (c1.length != c2.length)
        {
            return false;
        }
        return AreKeyframesEqual(c1.keys, c2.keys);
    }

    /// <summary>
    /// Returns whether or not two arrays of <see cref="Keyframe"/> are equal.
    /// </summary>
    public static bool AreKeyframesEqual(Keyframe[] k1, Keyframe[] k2)
    {
        if (k1.Length != k2.Length)
        {
            return false;
        }

        for (int i = 0; i < k1.Length; i++)
        {
            // Only time, value and the two tangents are compared, with exact float equality. Keys
            // that differ only by rounding count as different.
            if (k1[i].time != k2[i].time ||
                k1[i].value != k2[i].value ||
                k1[i].inTangent != k2[i].inTangent ||
                k1[i].outTangent != k2[i].outTangent)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Reverses the direction of an <see cref="AnimationCurve"/>.
    /// </summary>
    public static void ReverseCurve(ref AnimationCurve curve)
    {
        // Mapping the first key time onto the old last time gives a negative multiplier. Keys at 0
        // and 2 map to 2 and 0.
        TransformCurveDomain(ref curve, curve.keys[curve.length - 1].time, curve.keys[0].time);

        // The ends have swapped, so the wrap modes swap with them.
        WrapMode temp = curve.preWrapMode;
        curve.preWrapMode = curve.postWrapMode;
        curve.postWrapMode = temp;
    }

    /// <summary>
    /// Scales the domain of an <see cref="AnimationCurve"/> from [timeMin, timeMax] to [0, 1].
    /// </summary>
    public static void NormalizeCurveDomain(ref AnimationCurve curve)
    {
        TransformCurveDomain(ref curve, 0, 1);
    }

    /// <summary>
    /// Scales the domain of an <see cref="AnimationCurve"/> from [timeMin, timeMax] to [<paramref name="min"/>, <paramref name="max"/>].
    /// </summary>
    public static void TransformCurveDomain(ref AnimationCurve curve, float min, float max)
    {
        // Example: keys spanning [1, 3] mapped to [0, 1] give a multiplier of 0.5, and a key at 2
        // moves to 0.5. Tangents are value per time, so they scale by the reciprocal, here 2.
        float multiplier = (max - min) / (curve.keys[curve.length - 1].time - curve.keys[0].time);
        float multiplierReciprocal = 1f / multiplier;
        // A negative scale reverses key order, so each key's incoming tangent becomes its outgoing
        // tangent.
        bool reverseCurve = multiplierReciprocal < 0f;

        Keyframe[] keys = curve.keys;
        for (int i = 0; i < keys.Length; i++)
        {
            // Values are read from curve.keys, which returns a copy and is only written below.
            // Overwriting keys[0] on the first pass therefore does not shift the later keys.
            keys[i].time = min + (curve.keys[i].time - curve.keys[0].time) * multiplier;
            keys[i].inTangent = multiplierReciprocal * (reverseCurve ? curve.keys[i].outTangent : curve.keys[i].inTangent);
            keys[i].outTangent = multiplierReciprocal * (reverseCurve ? curve.keys[i].inTangent : curve.keys[i].outTangent);
        }

        // The edits are made to a copy and only take effect once assigned back.
        curve.keys = keys;
    }

    /// <summary>
    /// Flips the values of an <see cref="AnimationCurve"/> on the y-axis.
    /// </summary>
    /// <param name="precision">Specifies how fine the evaluation should be when determining the minimum and maximum values of the curve.
    /// Should be a positive, non-zero value. A higher value results in faster evaluation, but potentially less accurate values.</param>
    public static void FlipCurve(ref AnimationCurve curve, float precision)
    {
        // Passing high as the new min and low as the new max mirrors the values. With range [0,
        // 2], a value of 0.5 becomes 1.5.
        float high = 0, low = 0;
        GetCurveRange(ref curve, ref high, ref low, precision);
        TransformCurveRange(ref curve, high, low, low, high);
    }

    /// <summary>
    /// Scales the range of an <see cref="AnimationCurve"/> from [min, max] to [0, 1].
    /// </summary>
    /// <param name="precision">Specifies how fine the evaluation should be when determining the minimum and maximum values of the curve.
    /// Should be a positive, non-zero value. A higher value results in faster evaluation, but potentially less accurate values.</param>
    public static void NormalizeCurveRange(ref AnimationCurve curve, float precision)
    {
        TransformCurveRange(ref curve, 0, 1, precision);
    }

    /// <summary>
    /// Scales the range of an <see cref="AnimationCurve"/> from [min, max] to [<paramref name="min"/>, <paramref name="max"/>].
    /// </summary>
    /// <param name="precision">Specifies how fine the evaluation should be when determining the minimum and maximum values of the curve.
    /// Should be a positive, non-zero value. A higher value results in faster evaluation, but potentially less accurate values.</param>
    public static void TransformCurveRange(ref AnimationCurve curve, float min, float max, float precision)
    {
        float high = 0, low = 0;
        GetCurveRange(ref curve, ref high, ref low, precision);
        TransformCurveRange(ref curve, min, max, low, high);
    }

    /// <summary>
    /// Works from an explicit source range [low, high]. The tangents scale by the same factor as
    /// the values because a slope's numerator is a value.
    /// </summary>
    static void TransformCurveRange(ref AnimationCurve curve, float min, float max, float low, float high)
    {
        float multiplier = (max - min) / (high - low);

        Keyframe[] keys = curve.keys;
        for (int i = 0; i < keys.Length; i++)
        {
            keys[i].value = min + (curve.keys[i].value - low) * multiplier;
            keys[i].inTangent = multiplier * curve.keys[i].inTangent;
            keys[i].outTangent = multiplier * curve.keys[i].outTangent;
        }

        curve.keys = keys;
    }

    /// <summary>
    /// Returns the high and low values of an <see cref="AnimationCurve"/>.
    /// </summary>
    /// <param name="precision">Specifies how fine the evaluation should be when determining the minimum and maximum values of the curve.
    /// Should be a positive, non-zero value. A higher value results in faster evaluation, but potentially less accurate values.</param>
    public static void GetCurveRange(ref AnimationCurve curve, ref float high, ref float low, float precision)
    {
        // On an empty curve, high and low keep whatever the caller passed in.
        if (curve.length == 0)
        {
            return;
        }

        high = low = curve.keys[0].value;

        if (curve.length == 1)
        {
            return;
        }

        // With a zero or negative step, i would never reach the last key time.
        precision = Mathf.Max(precision, float.Epsilon);

        // The curve is sampled between keys because tangents can overshoot the key values. With
        // keys at 0 and 1 and a precision of 0.25, it samples 0, 0.25, 0.5 and 0.75.
        for (float i = curve.keys[0].time; i < curve.keys[curve.length - 1].time; i += precision)
        {
            float val = curve.Evaluate(i);
            high = Mathf.Max(high, val);
            low = Mathf.Min(low, val);
        }

        //A curve's end may not be reached in the loop above
        float finalValue = curve.Evaluate(curve.keys[curve.length - 1].time);
        high = Mathf.Max(high, finalValue);
        low = Mathf.Min(low, finalValue);
    }

    /// <summary>
    /// Returns the time representing the progress along an <see cref="AnimationCurve"/>, suitable for passing into <see cref="AnimationCurve.Evaluate"/>.
    /// </summary>
    /// <param name="curve">The curve from which to retrieve the appropriate time.</param>
    /// <param name="t">A value between 0 and 1 representing the progress along the curve to be evaluated.</param>
    public static float GetTimeAtParameter(AnimationCurve curve, float t)
    {
        // t is not clamped, so values outside 0..1 extrapolate past the keys. With keys from 2 to
        // 6, t = 0.25 gives 3.
        return curve.keys[0].time + t * (curve.keys[curve.length - 1].time - curve.keys[0].time);
    }

    /// <summary>
    /// Returns a sorted array of <see cref="Keyframe"/>s based on time.
    /// </summary>
    public static Keyframe[] ReorderKeyframes(Keyframe[] keys)
    {
        return new AnimationCurve(keys).keys;
    }

    /// <summary>
    /// Averages the input/output slopes of each <see cref="Keyframe"/> in an <see cref="AnimationCurve"/> for a somewhat smoother curve.
    /// </summary>
    public static void SmoothAnimationCurveTangents(ref AnimationCurve curve)
    {
        Keyframe[] keys = curve.keys;
        // Needs at least two keys, because every branch reads a neighbour.
        for (int i = 0; i < keys.Length && keys.Length > 1; i++)
        {
            if (i == 0)
            {
                // The end keys only have one neighbour, so they take the one-sided slope.
                float tangentIO = (keys[i + 1].value - keys[i].value) / (keys[i + 1].time - keys[i].time);
                keys[i].outTangent = keys[i].inTangent = tangentIO;
            }
            else if (i == keys.Length - 1)
            {
                float tangentIO = (keys[i].value - keys[i - 1].value) / (keys[i].time - keys[i - 1].time);
                keys[i].outTangent = keys[i].inTangent = tangentIO;
            }
            else
            {
                // Averages the slopes on either side. Slopes of 1 and 3 give 2.
                float tangentIO = 0.5f * ((keys[i + 1].value - keys[i].value) / (keys[i + 1].time - keys[i].time) + (keys[i].value - keys[i - 1].value) / (keys[i].time - keys[i - 1].time));

                keys[i].outTangent = keys[i].inTangent = tangentIO;
            }
        }

        // The curve is reassigned only when a tangent actually changed.
        if (!AnimationHelpers.AreKeyframesEqual(curve.keys, keys))
        {
            curve.keys = keys;
        }
    }

    /// <summary>
    /// Returns a serialized string representing a <see cref="Keyframe"/>, separating the properties with the assigned <see cref="serializationKeyframeDelimiter"/>.
    /// Can be deserialized with <see cref="DeserializeKeyframeString"/>.
    /// </summary>
    public static string SerializeString(Keyframe key)
    {
        // The invariant culture keeps the decimal point from turning into a comma that would clash
        // with the ',' delimiter. Output looks like "0,1,0.5,0.5", and key weights are not stored.
        return string.Format(CultureInfo.InvariantCulture, "{1}{0}{2}{0}{3}{0}{4}", serializationKeyframeDelimiter, key.time, key.value, key.inTangent, key.outTangent);
    }

    /// <summary>
    /// Returns a serialized string representing an <see cref="AnimationCurve"/>, separating the properties with the assigned <see cref="serializationCurvePropertyDelimiter"/>.
    /// The <see cref="Keyframe"> properties are serialized with <see cref="SerializeString(Keyframe)"/> and separated with <see cref="serializationKeyframeDelimiter"/>.
    /// Can be deserialized with <see cref="DeserializeAnimationCurveString"/>.
    /// </summary>
    public static string SerializeString(AnimationCurve curve)
    {
        StringBuilder keys = new StringBuilder();
        for (int i = 0; i < curve.length; i++)
        {
            // Keyframes are joined with '|', the same delimiter used between the curve properties.
            // This gives "pre|post|key|key".
            keys.Append(SerializeString(curve.keys[i]));
            if (i < curve.length - 1)
            {
                keys.Append(serializationCurvePropertyDelimiter);
            }
        }

        return string.Format("{1}{0}{2}{0}{3}", serializationCurvePropertyDelimiter, (int)curve.preWrapMode, (int)curve.postWrapMode, keys.ToString());
    }

    /// <summary>
    /// Returns a <see cref="Keyframe"/> reconstructed from a string serialized with <see cref="SerializeString(Keyframe)"/>.
    /// </summary>
    public static Keyframe DeserializeKeyframeString(string s)
    {
        string[] properties = s.Split(serializationKeyframeDelimiter);

        // Expects exactly time, value, inTangent and outTangent in that order. Fewer fields throw
        // when indexed, and non-numeric text throws in float.Parse.
        return new Keyframe(float.Parse(properties[0], CultureInfo.InvariantCulture), float.Parse(properties[1], CultureInfo.InvariantCulture), float.Parse(properties[2], CultureInfo.InvariantCulture), float.Parse(properties[3], CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Returns an <see cref="AnimationCurve"/> reconstructed from a string serialized with <see cref="SerializeString(AnimationCurve)"/>.
    /// </summary>
    public static AnimationCurve DeserializeAnimationCurveString(string s)
    {
        // The limit of 3 keeps every keyframe inside the third element, since keyframes share the
        // '|' delimiter.
        string[] properties = s.Split(new char[] { serializationCurvePropertyDelimiter }, 3);

        AnimationCurve curve = new AnimationCurve();

        curve.preWrapMode = (WrapMode)int.Parse(properties[0]);
        curve.postWrapMode = (WrapMode)int.Parse(properties[1]);

        // A curve with no keys serializes to "pre|post|", so the third element is empty. Removing
        // empty entries yields zero keyframes.
        string[] serializedKeys = properties[2].Split(new char[] { serializationCurvePropertyDelimiter }, StringSplitOptions.RemoveEmptyEntries);
        Keyframe[] keys = new Keyframe[serializedKeys.Length];
        for (int i = 0; i < keys.Length; i++)
        {
            keys[i] = DeserializeKeyframeString(serializedKeys[i]);
        }

        curve.keys = keys;

        return curve;
    }
}
