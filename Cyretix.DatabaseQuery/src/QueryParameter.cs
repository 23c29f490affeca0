/*
 * Stores one query-form input as plain get/set properties, filled by chained constructors in which
 * each shorter overload passes a null choice list or a false line break down to the full one.
 */
using System;
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
	/// <summary>
	/// Describes one input on the query form: the control type, its default, the type the value
	/// must parse to, and any choice list.
	/// </summary>
	class QueryParameter
	{
		private string _prompt;
		private Type   _inputType;
		private string _defaultValue;
		private Type   _valueType;
		/// <summary>
		/// The options offered by a ComboBox input, such as the comparison operators or month
		/// names; the text and empty inputs in DateField pass null.
		/// </summary>
		private List<string>   _fieldValues;
        private bool _lineBreak;
        /// <summary>
        /// No constructor takes this, so callers set it afterwards, as DateField does for its
        /// optional second date.
        /// </summary>
        private bool _canBeEmpty;

		#region Properties

		public string Prompt
		{
			get { return _prompt; }
			set { _prompt = value; }
		}

		public Type InputType
		{
			get { return _inputType; }
			set { _inputType = value; }
		}

		public string DefaultValue
		{
			get { return _defaultValue; }
			set { _defaultValue = value; }
		}

		public Type ValueType
		{
			get { return _valueType; }
			set { _valueType = value; }
		}

		public List<string> FieldValues
		{
			get { return _fieldValues; }
			set { _fieldValues = value; }
		}

		public bool LineBreak
		{
			get { return _lineBreak; }
			set { _lineBreak = value; }
		}

		public bool CanBeEmpty
		{
			get { return _canBeEmpty; }
			set { _canBeEmpty = value; }
		}

		#endregion

        /// <summary>
        /// linkBreak sets LineBreak. CanBeEmpty is not set here and starts false.
        /// </summary>
        public QueryParameter(string prompt, Type inputType, string defaultValue, Type valueType, List<string> fieldValues, bool linkBreak)
        {
            _prompt = prompt;
            _inputType = inputType;
            _defaultValue = defaultValue;
            _valueType = valueType;
            _fieldValues = fieldValues;
            _lineBreak = linkBreak;
        }

        /// <summary>
        /// Same as the full constructor with LineBreak false.
        /// </summary>
        public QueryParameter(string prompt, Type inputType, string defaultValue, Type valueType, List<string> fieldValues)
            : this(prompt, inputType, defaultValue, valueType, fieldValues, false)
        {
        }

        /// <summary>
        /// Leaves FieldValues null and LineBreak false.
        /// </summary>
        public QueryParameter(string prompt, Type inputType, string defaultValue, Type valueType)
            : this(prompt, inputType, defaultValue, valueType, null)
        {
        }
    }
}
