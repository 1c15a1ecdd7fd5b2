// Stands in for the toolkit's associative variable (Teigha.DatabaseServices.AssocVariable): a named value given by an expression.
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A name is a letter then letters, digits or '_'. An expression is numbers and the names of the
	/// variables of the same network, joined by + - * / ^ with brackets; another one is eInvalidExpression.
	/// </summary>
	public class AssocVariable : DBObject
	{
		ObjectId network;

		public AssocVariable() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; private set; } = "";
		public string Description { get; set; } = "";
		public string Expression { get; private set; } = "";
		public bool IsActionBodyAProxy => false;

		public void SetName(string newName, bool updateReferencingExpressions)
		{
			if (!Regex.IsMatch(newName ?? "", "^[A-Za-z][A-Za-z0-9_]*$"))
				throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
			Name = newName;
		}

		/// <summary>
		/// The stub checks only the expression's form and keeps its text; it ignores the evaluator
		/// id and the cycle, dependency and silent-mode arguments.
		/// </summary>
		public void SetExpression(string newExpression, string evaluatorId, bool checkForCyclicalDependencies, bool updateDependenciesIfNeeded, ref string errorMessage, bool silentMode)
		{
			Check(newExpression, ref errorMessage);
			Expression = newExpression;
		}

		/// <summary>
		/// The name to validate is ignored in this stub; only the expression is checked.
		/// </summary>
		public void ValidateNameAndExpression(string nameToValidate, string expressionToValidate, ref string errorMessage)
		{
			Check(expressionToValidate, ref errorMessage);
		}

		public void SetOwningNetwork(ObjectId networkId, bool alsoSetAsDatabaseOwner)
		{
			network = networkId;
		}

		void Check(string expression, ref string errorMessage)
		{
			string[] known = network.IsNull ? new string[0] : ((AssocNetwork)network.Open(OpenMode.ForRead)).GetActions.Cast<ObjectId>()
				.Select(id => id.Open(OpenMode.ForRead)).OfType<AssocVariable>().Select(variable => variable.Name).ToArray();
			string[] tokens = Regex.Matches(expression ?? "", @"\d+(\.\d*)?|\.\d+|[A-Za-z_][A-Za-z0-9_]*|\S").Cast<Match>().Select(m => m.Value).ToArray();
			int next = 0;
			if (tokens.Length == 0 || !Sum(tokens, ref next, known) || next != tokens.Length)
			{
				errorMessage = "Invalid expression: " + expression;
				throw new Runtime.Exception(Runtime.ErrorStatus.InvalidExpression, errorMessage);
			}
		}

		static bool Sum(string[] tokens, ref int next, string[] known)
		{
			if (!Term(tokens, ref next, known))
				return false;
			while (next < tokens.Length && "+-*/^".Contains(tokens[next]))
			{
				next++;
				if (!Term(tokens, ref next, known))
					return false;
			}
			return true;
		}

		static bool Term(string[] tokens, ref int next, string[] known)
		{
			if (next >= tokens.Length)
				return false;
			string token = tokens[next++];
			if (token == "-" || token == "+")
				return Term(tokens, ref next, known);
			if (token == "(")
				return Sum(tokens, ref next, known) && next < tokens.Length && tokens[next++] == ")";
			return char.IsDigit(token[0]) || token[0] == '.' || known.Contains(token);
		}
	}
}
