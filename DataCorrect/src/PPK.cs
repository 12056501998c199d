using System;

namespace DataCorrect
{
	/// <summary>
	/// Класс хранит атрибут поля и индекс поля
	/// </summary>
	public class PPKItem
	{
		/// <summary>
		/// Индекс поля, для которого считано свойство
		/// </summary>
		public int FieldIndex { get; set; }

		/// <summary>
		/// Тип корректировки
		/// </summary>
		public PPKItemType PPKItemType { get; private set; }

		/// <summary>
		/// Значение
		/// </summary>
		public string Value { get; private set; }

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="type"> Тип корректировки </param>
		/// <param name="value"> Значение точки </param>
		public PPKItem(PPKItemType type, string value)
		{
			// -1 marks an item not yet bound to a field; FieldIndex stays -1 until a caller
			// assigns a real index, so code reading it must treat negative values as unbound.
			FieldIndex = (-1);
			Value = value;
			PPKItemType = type;
		}

		/// <summary>
		/// Сбрасывает индекс поля
		/// </summary>
		public void Reset()
		{
			// Only FieldIndex is cleared; type and value cannot change after construction, so the
			// same item can be bound to another field again.
			FieldIndex = (-1);
		}
	}

	/// <summary>
	/// Класс, определяющий аргументы для события при прочтении корректировок
	/// </summary>
	public class PPKEventArgs : EventArgs
	{
		/// <summary>
		/// Тип корректировок
		/// </summary>
		public CorrectType CorrectType { get; private set; }

		/// <summary>
		/// Массив корректировок
		/// </summary>
		public PPKNode[] Array { get; private set; }

		/// <summary>
		/// Конструктор класса
		/// </summary>
		/// <param name="type"> Тип корректировки </param>
		/// <param name="array"> Массив корректировок </param>
		public PPKEventArgs(CorrectType type, PPKNode[] array)
		{
			this.CorrectType = type;
			// The array is stored by reference, not copied; changes made by the sender or handlers
			// are seen by both.
			this.Array = array;
		}
	}
}
