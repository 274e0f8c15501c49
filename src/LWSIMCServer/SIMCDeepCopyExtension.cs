/*
 * Makes a deep copy of an object graph by reflection. DeepCopy keeps a per-thread map from each
 * visited original to its copy, and Copy consults that map before copying anything. Shared
 * references therefore stay shared in the copy, and cycles end. Value types and strings are
 * returned unchanged. GenericDatabase and OleDbTransaction instances are shared with the original
 * rather than copied. Arrays and concrete non-delegate classes are rebuilt element by element or
 * field by field, each value passing back through DeepCopy.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    public static class SIMCDeepCopyExtension
    {
        // Maps each original object already visited in the current deep copy to its copy.
        [ThreadStatic]
        private static Dictionary<object, object> copies;

        /// <summary>
        /// Matches keys by object identity, so two distinct originals that override Equals or
        /// GetHashCode to look alike still get separate copies.
        /// </summary>
        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            bool IEqualityComparer<object>.Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            int IEqualityComparer<object>.GetHashCode(object o)
            {
                return RuntimeHelpers.GetHashCode(o);
            }
        }

        /// <summary>
        ///  Extension method to do a deep copy of an object
        /// </summary>
        /// <param name="obj">object to deep copy</param>
        public static T DeepCopy<T>(this T obj)
        {
            // Only the outermost call creates the map, and nested DeepCopy calls made from Copy
            // reuse it. Only that call clears it in finally, so the next top-level copy on the
            // thread starts empty even after an exception.
            bool owner = copies == null;
            if (owner)
                copies = new Dictionary<object, object>(new ReferenceComparer());
            try
            {
                T newObj = default(T);

                newObj = (T)Copy(((Object)obj));

                return newObj;
            }
            catch (Exception e) { throw e; }
            finally
            {
                if (owner)
                    copies = null;
            }
        }

        /// <summary>
        /// Copies an object
        /// </summary>
        private static object Copy(this object obj)
        {
            if (obj == null)
                return null;

            try
            {
                Type t = obj.GetType();

                object existing;
                // A hit means this original was already copied, or is being copied, in this pass;
                // returning that copy preserves aliasing and stops recursion on cycles.
                if (copies.TryGetValue(obj, out existing))
                    return existing;

                // A boxed struct is returned as is, so reference-type fields inside a struct are
                // shared with the original, not copied.
                if (t.IsValueType || typeof(String) == t)
                {
                    return obj;
                }
                else if (t.IsArray)
                {
                    Type typeElement = t.GetElementType();
                    var array = obj as Array;
                    Array copied = Array.CreateInstance(typeElement, array.Length);
                    // Registered before the elements are copied, so an array that contains itself
                    // resolves to the new array.
                    copies[obj] = copied;
                    for (int i = 0; i < array.Length; i++)
                    {
                        copied.SetValue(DeepCopy(array.GetValue(i)), i);
                    }

                    return Convert.ChangeType(copied, obj.GetType());
                }
                else if (typeof(GenericDatabase) == t)
                {
                    return obj as Database;
                }
                else if(typeof(System.Data.OleDb.OleDbTransaction) == t)
                {
                    return obj as System.Data.OleDb.OleDbTransaction;

                }
                else if (t.IsClass && !t.IsAbstract && t.BaseType != typeof(MulticastDelegate))
                {
                    // Passing true allows a non-public parameterless constructor; a class without
                    // any parameterless constructor makes this throw.
                    object copy = Activator.CreateInstance(obj.GetType(), true);
                    if (copy != null)
                    {
                        // Recorded before the fields are walked so a field that points back to obj
                        // gets this copy.
                        copies[obj] = copy;
                        FieldInfo[] fis = copy.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                        foreach (FieldInfo fi in fis)
                        {
                            var fieldValue = fi.GetValue(obj);

                            // Null fields are skipped, so a field that the constructor set to a
                            // non-null value keeps that value in the copy.
                            if (fieldValue == null)
                                continue;

                            fi.SetValue(copy, fieldValue.DeepCopy());
                        }
                        // GetFields on the runtime type does not return private fields declared on
                        // a base class. Those are copied here only when the direct base is
                        // CustomField, and only for that one level.
                        Type baseType = copy.GetType().BaseType;
                        if (baseType == typeof(CustomField) && baseType.IsAbstract)
                        {
                            FieldInfo[] baseFis = copy.GetType().BaseType.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                            foreach (FieldInfo fi in baseFis)
                            {
                                var fieldValue = fi.GetValue(obj);

                                if (fieldValue == null)
                                    continue;

                                fi.SetValue(copy, fieldValue.DeepCopy());
                            }
                        }
                    }
                    return copy;
                }

            }
            catch (Exception e) { throw e; }

            // Reached for delegates and any other type not handled above, so a delegate field ends
            // up null in the copy.
            return null;
        }
    }
}
