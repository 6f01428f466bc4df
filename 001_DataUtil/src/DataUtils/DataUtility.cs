/*
 * Moves values by reflection between objects, OrderedTable name/value lists, DataTable rows and
 * enum members, matching public properties to keys, columns or other properties by name. Each
 * method is static and stands alone with no shared state: it reads a type's public properties,
 * looks each name up in the source and assigns what it finds. DBNull entries are skipped when
 * filling objects, and null property values are skipped when filling an OrderedTable. The
 * object-to-object copies also convert between differing property types. One helper finds and
 * creates the first concrete type in an assembly that fits a given type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using DataUtil.DataLayer;
using System.Data;

namespace DataUtil.DataUtils
{
    public class DataUtility
    {
        /// <summary>
        /// Gets the enum values and names.
        /// </summary>
        /// <typeparam name="ClassType">The type of the class type.</typeparam>
        /// <param name="enu">The enu.</param>
        /// <returns></returns>
        public static List<ClassType> GetEnumValuesAndNames<ClassType>(Enum enu)
        {
            List<ClassType> Enums = new List<ClassType>();
            // Only the type of enu is used; its own value does not matter.
            Type enumType = enu.GetType();

            Array EnumValues = Enum.GetValues(enumType);

            Type enumClassType = typeof(ClassType);
            // The first two public properties returned here receive the numeric value and the
            // display name, so ClassType needs at least two properties in that order.
            PropertyInfo[] Properties = enumClassType.GetProperties();
            // Each boxed enum value is unboxed as int, so the enum's underlying type must be int.
            foreach (int item in EnumValues)
            {
                // The empty argument array with Public and Instance flags requires a public
                // parameterless constructor on ClassType.
                object Obj = enumClassType.Assembly.CreateInstance(enumClassType.ToString(), false, BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance, null, new object[] { }, null, null);

                // Double underscores are replaced before single ones, so "A__B_C" becomes "A/B C".
                // In the reverse order, "__" would turn into two spaces and "/" would never
                // appear.
                string n = Enum.GetName(enumType, item).Replace("__", "/").Replace("_", " ");
                // Convert.ChangeType lets the value property be any IConvertible numeric type, or
                // a string; for example, 3 becomes "3".
                Properties[0].SetValue(Obj, Convert.ChangeType(item, Properties[0].PropertyType), null);
                Properties[1].SetValue(Obj, Convert.ChangeType(n, Properties[1].PropertyType), null);
                Enums.Add((ClassType)Obj);
            }
            return Enums;
        }

        /// <summary>
        /// Copies the values from.
        /// </summary>
        /// <typeparam name="ClassType">The type of the class type.</typeparam>
        /// <param name="tbl">The TBL.</param>
        /// <returns></returns>
        public static ClassType CopyValuesFrom<ClassType>(OrderedTable tbl)
        {
            Type objClassType = typeof(ClassType);

            PropertyInfo[] objProperties = objClassType.GetProperties();

            object obj = objClassType.Assembly.CreateInstance(objClassType.ToString(), false, BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance, null, new object[] { }, null, null);


            foreach (PropertyInfo propInfo in objProperties)
            {
                // Lookup uses OrderedTable's exact string comparison, so a key "id" does not fill
                // a property "Id". Properties with no key keep the value the constructor gave
                // them.
                if (tbl.Exists(propInfo.Name))
                {
                    object val = tbl[propInfo.Name];
                    // A DBNull entry leaves the property untouched. Any other value, null
                    // included, is assigned as is with no conversion, so its runtime type must fit
                    // the property type.
                    if (val != DBNull.Value)
                    {
                        propInfo.SetValue(obj, val, null);
                    }
                }
            }

            return (ClassType)obj;
        }

        /// <summary>
        /// Copies the values from.
        /// </summary>
        /// <typeparam name="ClassType">The type of the class type.</typeparam>
        /// <param name="tbl">The TBL.</param>
        /// <returns></returns>
        public static List<ClassType> CopyValuesFrom<ClassType>(DataTable tbl)
        {
            // Each row yields one new object, so the result has as many items as the table has
            // rows, and an empty table gives an empty list.
            List<ClassType> objList = new List<ClassType>();
            Type objClassType = typeof(ClassType);
            PropertyInfo[] objProperties = objClassType.GetProperties();

            foreach (DataRow row in tbl.Rows)
            {
                object obj = objClassType.Assembly.CreateInstance(objClassType.ToString(), false, BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance, null, new object[] { }, null, null);

                foreach (PropertyInfo propInfo in objProperties)
                {
                    // The row indexer is called for every public property of ClassType, so every
                    // property needs a matching column; the indexer throws for a column the table
                    // does not have.
                    if (row[propInfo.Name] != DBNull.Value)
                    {
                        propInfo.SetValue(obj, row[propInfo.Name], null);
                    }
                }
                objList.Add((ClassType)obj);
            }
            return objList;
        }

        /// <summary>
        /// Copies the values from.
        /// </summary>
        /// <typeparam name="ClassType">The type of the class type.</typeparam>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public static OrderedTable CopyValuesFrom<ClassType>(ClassType obj)
        {
            // Properties come from the static type ClassType, not from obj's runtime type, so
            // members only declared on a derived class are not copied.
            Type objClassType = typeof(ClassType);
            OrderedTable tbl = new OrderedTable();

            foreach (PropertyInfo propInfo in objClassType.GetProperties())
            {
                object val = propInfo.GetValue(obj, null);
                // Null values are skipped, so those property names are absent from the table
                // rather than present with null; Exists then reports false for them.
                if (val != null)
                {
                    // The indexer setter adds the name as a new entry, so the table keeps the
                    // order in which GetProperties returned the properties.
                    tbl[propInfo.Name] = val;
                }
            }
            return tbl;
        }

        /// <summary>
        /// Copies the values from.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <returns></returns>
        public static List<OrderedTable> CopyValuesFrom(System.Data.DataTable dt)
        {
            // Turns each row into its own OrderedTable keyed by column name in column order.
            // DBNull cells are kept as DBNull, which the OrderedTable-to-object methods later
            // skip.
            List<OrderedTable> objList = new List<OrderedTable>();

            foreach (DataRow dr in dt.Rows)
            {
                OrderedTable objTbl = new OrderedTable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Column names are unique within a DataTable, so each assignment adds a new
                    // entry rather than overwriting one.
                    objTbl[dc.ColumnName] = dr[dc.ColumnName];
                }
                objList.Add(objTbl);
            }
            return objList;
        }

        /// <summary>
        /// Gets the first sub class.
        /// </summary>
        /// <typeparam name="ClassType">The type of the class type.</typeparam>
        /// <param name="ass">The ass.</param>
        /// <param name="CreateInstance">if set to <c>true</c> [create instance].</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        public static ClassType GetFirstSubClass<ClassType>(Assembly ass, bool CreateInstance, params object[] args)
        {
            Type typeClassType = typeof(ClassType);
            Type retType = null;

            // Returns the first match in assembly order. The assignability test also matches
            // ClassType itself and interface implementations; abstract types and interfaces are
            // skipped, as no instance of them can be created.
            foreach (Type type in ass.GetTypes())
            {
                if (type.IsAbstract) continue;

                if (type.IsSubclassOf(typeClassType))
                {
                    retType = type;
                    break;
                }

                if (typeClassType.IsAssignableFrom(type))
                {
                    retType = type;
                    break;
                }
            }

            // Both branches create an instance, and the flag changes only the binding flags. The
            // false branch also lets args match a non-public constructor.
            if (retType != null)
            {
                if (CreateInstance == true)
                {
                    return (ClassType)ass.CreateInstance(retType.FullName,
                                                 false,
                                                 System.Reflection.BindingFlags.Default, null,
                                                 args, null, null);
                }
                else
                {
                    return (ClassType)ass.CreateInstance(retType.FullName,
                                                    false,
                                                    System.Reflection.BindingFlags.Instance
                                                            | System.Reflection.BindingFlags.Public
                                                            | System.Reflection.BindingFlags.NonPublic, null,
                                                            args, null, null);
                }
            }

            // When nothing in the assembly fits, the result is null for reference types or the
            // default value for value types.
            return default(ClassType);
        }

        /// <summary>
        /// Copies the object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sourceObject">The source object.</param>
        /// <param name="IgnoreNames">List of names to ignore.</param>
        /// <returns></returns>
        public static T CopyObject<T>(object sourceObject, string[] IgnoreNames = null)
        {
            // A null source returns before any target is created, so T's constructor is not run.
            if (sourceObject == null) return default(T);
            // Source properties come from the runtime type, while target properties come from T. A
            // derived source can therefore supply extra properties, and only names T also has are
            // copied.
            Type type = sourceObject.GetType();
            Type type2 = typeof(T);

            // T needs a public parameterless constructor; a target property not found on the
            // source keeps the value that constructor gives it.
            T outputObject = Activator.CreateInstance<T>();

            foreach (PropertyInfo property in type.GetProperties())
            {
                PropertyInfo tempProperty = type2.GetProperty(property.Name);
                if (tempProperty != null)
                {
                    // IgnoreNames is matched by exact, case-sensitive name, and a null list copies
                    // every shared name.
                    if (IgnoreNames == null
                        || !IgnoreNames.ToList().Contains(tempProperty.Name))
                    {
                        // When the types differ, a string target gets ToString() of the value, or
                        // null for a null source value. Other targets go through
                        // Convert.ChangeType, which requires IConvertible values.
                        if (tempProperty.PropertyType != property.PropertyType)
                        {
                            object objVal = null;

                            if (tempProperty.PropertyType == typeof(string))
                            {
                                objVal = property.GetValue(sourceObject, null)?.ToString();
                            }
                            else if (tempProperty.PropertyType.IsGenericType
                            && tempProperty.PropertyType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                            {
                                Type type1 = Nullable.GetUnderlyingType(tempProperty.PropertyType);
                                object srcVal = property.GetValue(sourceObject, null);
                                // For example, an int source of 5 with a long? target becomes a
                                // boxed 5L, which SetValue stores in the nullable property, while
                                // a null source leaves the target null.
                                objVal = srcVal == null ? null : Convert.ChangeType(srcVal, type1);
                            }
                            else
                            {
                                // A null source value with a non-nullable value-type target throws
                                // here, since Convert.ChangeType cannot produce a value type from
                                // null.
                                objVal = Convert.ChangeType(property.GetValue(sourceObject, null),
                                    tempProperty.PropertyType);
                            }

                            tempProperty.SetValue(outputObject, objVal, null);

                        }
                        else
                        {
                            // With equal types the value is assigned directly, so reference-type
                            // properties end up shared between source and target rather than
                            // duplicated.
                            tempProperty.SetValue(outputObject, property.GetValue(sourceObject, null), null);
                        }
                    }
                }
            }
            return outputObject;
        }

        /// <summary>
        /// Copies the object properties.
        /// </summary>
        /// <param name="sourceObject">The source object.</param>
        /// <param name="targetObject">The target object.</param>
        /// <param name="IgnoreNames">List of names to ignore.</param>
        public static void CopyObjectProperties(object sourceObject, object targetObject, string[] IgnoreNames = null)
        {
            // A null source leaves the target unchanged. targetObject must be non-null, because
            // its runtime type is read on the next lines.
            if (sourceObject == null) return;
            Type type1 = sourceObject.GetType();
            // The target's runtime type is used, so properties declared on a derived target class
            // are filled as well.
            Type type2 = targetObject.GetType();

            foreach (PropertyInfo property in type1.GetProperties())
            {
                PropertyInfo tempProperty = type2.GetProperty(property.Name);
                if (tempProperty != null)
                {
                    if (IgnoreNames == null
                        || !IgnoreNames.ToList().Contains(tempProperty.Name))
                    {
                        // Conversion follows the same rules as CopyObject: ToString for string
                        // targets, the underlying type for nullable targets and Convert.ChangeType
                        // otherwise.
                        if (tempProperty.PropertyType != property.PropertyType)
                        {
                            object objVal = null;

                            if (tempProperty.PropertyType == typeof(string))
                            {
                                objVal = property.GetValue(sourceObject, null)?.ToString();
                            }
                            else if (tempProperty.PropertyType.IsGenericType
                            && tempProperty.PropertyType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                            {
                                Type type = Nullable.GetUnderlyingType(tempProperty.PropertyType);
                                object srcVal = property.GetValue(sourceObject, null);
                                objVal = srcVal == null ? null : Convert.ChangeType(srcVal, type);
                            }
                            else
                            {
                                objVal = Convert.ChangeType(property.GetValue(sourceObject, null),
                                    tempProperty.PropertyType);
                            }

                            tempProperty.SetValue(targetObject, objVal, null);

                        }
                        else
                        {
                            // The value is assigned without a copy, so both objects then refer to
                            // the same reference-type values.
                            tempProperty.SetValue(targetObject, property.GetValue(sourceObject, null), null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the values into class.
        /// </summary>
        /// <typeparam name="ClassType">The type of the class type.</typeparam>
        /// <param name="ClassToCopyInto">The class to copy into.</param>
        /// <param name="tblFrom">The TBL from.</param>
        /// <returns></returns>
        public static ClassType CopyValuesIntoClass<ClassType>(ClassType ClassToCopyInto, OrderedTable tblFrom)
        {
            Type objClassType = typeof(ClassType);

            // Properties come from the static ClassType, so an instance passed as a base type only
            // gets that base type's properties.
            PropertyInfo[] objProperties = objClassType.GetProperties();

            foreach (PropertyInfo propInfo in objProperties)
            {
                if (tblFrom.Exists(propInfo.Name))
                {
                    object val = tblFrom[propInfo.Name];
                    // As with CopyValuesFrom, DBNull entries and absent keys leave the instance's
                    // current values in place, which allows partial updates of an existing object.
                    if (val != DBNull.Value)
                    {
                        propInfo.SetValue(ClassToCopyInto, val, null);
                    }
                }
            }

            // The same instance that was passed in is returned after being changed in place, so
            // callers can chain on the result.
            return ClassToCopyInto;
        }
    }
}
