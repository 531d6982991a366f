using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

using com.mivenia.framework.gui.service;
using com.mivenia.framework.gui.ressource.interfaces;

namespace com.mivenia.framework.gui.validation
{
	/// <summary>
	/// Diese Klasse enthält validierende Methoden, die standardmäßig vom Framework verwendet werden.
	/// </summary>
	public static class ValidationMethods
	{
		public static IResourceManager _resMgr = DialogManagerBase.Instanz.GetRootService<IResourceManager>();

		#region Validierende Methoden

		/// <summary>
		/// Diese Methode validiert ein Verzeichnis 
		/// </summary>
		/// <param name="pathVal"></param>
		/// <returns></returns>
		public static ValidationMethodResult DirectoryExistenceValidation(object pathVal)
		{
			return new ValidationMethodResult(Directory.Exists((string)pathVal), (object[])null);
		}

		/// <summary>
		/// Diese Methode prüft Pflichtfelder und Wertefelder.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static ValidationMethodResult MandatoryValidation(object value)
		{
			bool validationResult =
				value != null &&
				value != DBNull.Value &&
				!(value is string strValue && strValue.Trim().Length == 0) &&
				!(value is DateTime datValue && datValue == DateTime.MinValue) &&
				!(value is double dblValue && Double.IsNaN(dblValue)) &&
				!(value is int intValue && intValue == Int32.MinValue);

			return new ValidationMethodResult(validationResult, (object[])null);
		}

		/// <summary>
		/// Diese Methode prüft die maximale Länge von Zeichenketten im value.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="maxLength"></param>
		/// <returns></returns>
		public static ValidationMethodResult StringLengthValidation(object value, int maxLength)
		{
			return new ValidationMethodResult(value == null || !(value is string) || ((string)value).Trim().Length <= maxLength, maxLength, value is string ? ((string)value).Length : 0, value);
		}

		/// <summary>
		/// Diese Methode prüft, ob der value zwischen einem beginn und einen ende liegt.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="rangeBegin"></param>
		/// <param name="rangeEnd"></param>
		/// <param name="allowBoundaries"></param>
		/// <returns></returns>
		public static ValidationMethodResult RangeValidation(object value, object rangeBegin, object rangeEnd, bool allowBoundaries)
		{
			if (value == null)
			{
				return ValidationMethodResult.OK;
			}
			bool valid = true;
			string begin = _resMgr.GetLabel(@"Wert");
			string end = _resMgr.GetLabel(@"Wert");
			// Ein IComparable ist wichtig, um zu prüfen ob sich der Wert im beliebigen Bereich befindet 
			IComparable beginVal = (rangeBegin is IComparable) ? (IComparable)rangeBegin : null;
			IComparable endVal = (rangeEnd is IComparable) ? (IComparable)rangeEnd : null;

			IComparable comparableValue = value as IComparable;
			if (comparableValue == null)
			{
				valid = false;
			}
			else if (beginVal != null || endVal != null)
			{
				// es wird vom Value und seinem IComparable ausgegangen. Leider muss geprüft werden
				// ob der Typ der Grenze und des Wertes passt
				Type valueType = comparableValue.GetType();

				if (beginVal != null)
				{
					// Typ muss angepasst werden
					Type beginValidationType = beginVal.GetType();
					if (beginValidationType != valueType)
					{
						// beschreibt die untere Grenze im DB-Format
						begin = beginVal.ToString();
						TypeConverter beginConverter = TypeDescriptor.GetConverter(beginValidationType);
						if (beginConverter.CanConvertTo(valueType))
						{
							// verwende den original type des wertes, um diese grenze zu setzen
							beginVal = (IComparable)beginConverter.ConvertTo(beginVal, valueType);
							// ... bzw. noch das format umsetzten
							begin = beginVal.ToString();
						}
						else
						{
							// Um die Fehlermeldungen dieser Methode zu unterdrücken wird der Fehler ignoriert
							try
							{
								if (!(beginVal is decimal) && (value is decimal))
								{
									// Wert beginVal ist kein Decimal und der Wert ist decimal
									// Es erfolgt eine Konvertierung des beginVal in einen Decimal
									decimal converted = (decimal)Int64.Parse(beginVal.ToString());
									beginVal = converted;
								}
							}
							catch (Exception)
							{
								// Problem bei der Konvertierung, es wird von keinem begin-Wert ausgegangen
								beginVal = null;
							}
						}
					}
					else
					{
						// passt direkt
						begin = beginVal.ToString();
					}
				}
				else
				{
					// kein Untergrenze
					begin = _resMgr.GetLabel(@"ohne Begrenzung");
				}

				if (endVal != null)
				{
					end = endVal.ToString();
					// Typ muss angepasst werden
					Type endValidationType = endVal.GetType();
					if (endValidationType != valueType)
					{
						TypeConverter endConverter = TypeDescriptor.GetConverter(endValidationType);
						if (endConverter.CanConvertTo(valueType))
						{
							// verwende den original type des wertes, um diese grenze zu setzen
							endVal = (IComparable)endConverter.ConvertTo(endVal, valueType);
							// ... bzw. noch das format umsetzten
							end = endVal.ToString();
						}
						else
						{
							// Um die Fehlermeldungen dieser Methode zu unterdrücken wird der Fehler ignoriert
							try
							{
								if (!(endVal is decimal) && (value is decimal))
								{
									// Wert endVal ist kein Decimal und der Wert ist decimal
									// Es erfolgt eine Konvertierung des endVal in einen Decimal
									decimal converted = (decimal)Int64.Parse(endVal.ToString());
									endVal = converted;
								}
							}
							catch (Exception)
							{
								// Problem bei der Konvertierung, es wird von keinem end-Wert ausgegangen
								endVal = null;
							}
						}
					}
					else
					{
						// passt direkt
						end = endVal.ToString();
					}
				}
				else
				{
					// keine Obergrenze
					end = _resMgr.GetLabel(@"ohne Begrenzung");
				}

				// Nun wird der beschriebene Bereich bzw. deren Überprüfung durchgeführt
				if (allowBoundaries)
				{
					// Randwerte sind ok
					if ((beginVal != null && beginVal.CompareTo(comparableValue) > 0) || (endVal != null && endVal.CompareTo(comparableValue) < 0))
					{
						valid = false;
					}
				}
				else
				{
					if ((beginVal != null && beginVal.CompareTo(comparableValue) >= 0) || (endVal != null && endVal.CompareTo(comparableValue) <= 0))
					{
						valid = false;
					}
				}
			}
			return new ValidationMethodResult(valid, begin, end);
		}

		/// <summary>
		/// Diese Methode prüft dem Werteunterschied mittels begin und end auf numerischen Werten.
		/// </summary>
		/// <param name="begin"></param>
		/// <param name="end"></param>
		/// <param name="allowEquality"></param>
		/// <returns></returns>
		public static ValidationMethodResult ValueCompareValidation(double begin, double end, bool allowEquality)
		{
			bool valid = false;

			if (allowEquality)
			{
				valid = begin <= end;
			}
			else
			{
				valid = begin < end;
			}

			return new ValidationMethodResult(valid, begin, end);
		}

		/// <summary>
		/// Validiert, dass value keine Liste ist, die 0 Items enthält.
		/// </summary>
		/// <param name="value">die Liste</param>
		/// <returns>Das Ergebnis der Validierung.</returns>
		public static ValidationMethodResult ListNotEmptyValidation(object value)
		{
			bool valid = false;
			if (value is IEnumerable enumerable)
			{
				IEnumerator enumerator = enumerable.GetEnumerator();
				if (enumerator.MoveNext())
				{
					valid = true;
				}
			}

			return new ValidationMethodResult(valid);
		}

		/// <summary>
		/// Validiert eine Liste auf gleiche Elemente
		/// </summary>
		/// <param name="value">Die Liste</param>
		/// <returns>Das Ergebnis der Validierung.</returns>
		public static ValidationMethodResult ListItemsUniqueValidation(object value)
		{
			IList<object> values = null;
			if (value is IEnumerable enumerable)
			{
				values = new List<object>();
				IEnumerator enumerator = enumerable.GetEnumerator();

				while (enumerator.MoveNext())
				{
					values.Add(enumerator.Current);
				}
			}

			List<object> duplicates = new List<object>();

			if (values != null)
			{
				for (int i = 0; i < values.Count; i++)
				{
					for (int j = 0; j < values.Count; j++)
					{
						if (j != i && Equals(values[i], values[j]))
						{
							duplicates.Add(values[i]);
						}
					}
				}
			}

			if (duplicates.Count > 0)
            {
				StringBuilder duplicateList = new StringBuilder();

				for (int i = 0; i < duplicates.Count; i++)
                {
					if (i < duplicates.Count - 1)
                    {
						duplicateList.Append(duplicates[i] + @"; ");
                    }
					else
                    {
						duplicateList.Append(duplicates[i]);
                    }
                }

				return new ValidationMethodResult(false, duplicateList.ToString());
			}
			else
            {
				return ValidationMethodResult.OK;
            }
		}

		#endregion
	}
}
