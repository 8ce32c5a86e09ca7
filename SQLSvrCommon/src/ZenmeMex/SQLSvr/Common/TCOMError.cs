/*
 * Parses an error description in the XML form shown below into an exception that can be passed
 * across a COM boundary. Call loadXML after construction to fill the type, class, module, method
 * and message fields. Message then appends the parsed text to the base message, and Source is
 * rebuilt from the parsed class, module and method.
 */
using System;
using System.Xml;

namespace ZenmeMex.SQLSvr.Common
{
	/// <summary>
	/// Класс ошибок COM  для передачи через границу COM объекта
	/// </summary>
	   public class TCOMError : Exception
	{
		 


		#region " Описание "

		//Формат описания ошибки в формате XML<Error type="HandledQCSOError">
		//<Module>GroupModel</Module>
		//<Class>TPlan</Class>
		//<Method>Save</Method>
		//<Message>File pan1.pln not save</Message>
		//</Error>


		protected const string C_Error = "Error";
		protected const string C_Errtype = "type";
		protected const string C_ErrModule = "Module";
		protected const string C_ErrClass = "Class";
		protected const string C_ErrMethod = "Method";
		protected const string C_ErrMessage = "Message";

		#endregion " Описание "

		private string FType;
		private string FClass;
		private string FMethod;
		private string FModule;
		private string FMessage;

		#region " Public properties "

		/// <summary>
		/// Holds the type attribute of the Error element after loadXML. It is null if that
		/// attribute was missing or nothing has been loaded yet.
		/// </summary>
		public string Type
		{
			get { return FType; }
		}

		public override string Message
		{
			get
			{
				// With a base message "X" and a parsed message "File pan1.pln not save", the
				// result is "X TCOMError: File pan1.pln not save". Before loadXML the text after
				// the colon is empty.
				return base.Message + " TCOMError: " + FMessage;
			}
		}

		/// <summary>
		/// Returns true only if an Error element is met. Elements before it are ignored. After it,
		/// every Class, Method, Module and Message element in the rest of the document is read, and
		/// a later one overwrites an earlier one. Without an Error element the fields keep their
		/// previous values and false is returned. Malformed XML makes the reader throw.
		/// </summary>
		public bool loadXML(string aXML)
		{
			bool Result = false;
			using (System.IO.StringReader aXMLReader = new System.IO.StringReader(aXML))
			{
				using (XmlReader PFile = XmlReader.Create(aXMLReader))
				{
					PFile.MoveToContent();

					do
					{
						if (PFile.NodeType == XmlNodeType.Element)
						{
							//Проверка корневого элемента
							if (PFile.Name == C_Error)
							{
								Result = true;
								FType = PFile.GetAttribute(C_Errtype);
							}
							//Чтение значений
							if (Result)
							{
								if (PFile.Name == C_ErrClass)
								{
									FClass = ZenmeMex.Common.TXMLOperator.readNodeValue(PFile);
								}
								else if (PFile.Name == C_ErrMethod)
								{
									FMethod = ZenmeMex.Common.TXMLOperator.readNodeValue(PFile);
								}
								else if (PFile.Name == C_ErrModule)
								{
									FModule = ZenmeMex.Common.TXMLOperator.readNodeValue(PFile);
								}
								else if (PFile.Name == C_ErrMessage)
								{
									FMessage = ZenmeMex.Common.TXMLOperator.readNodeValue(PFile);
								}
							}
						}
					}
					while (PFile.Read());
				}
			}
			// Runs whatever the result. For example, class TPlan, module GroupModel and method
			// Save give "TPlan.GroupModel.Save", and unset parts leave empty slots between the
			// dots.
			Source = FClass + '.' + FModule + '.' + FMethod;

			return Result;
		}


		#endregion " Public properties "
	}
}
