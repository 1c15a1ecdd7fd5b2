// Stands in for the drawing toolkit's AND'ed terms of a layer filter expression (Teigha.LayerManager.AndExpression).
namespace Teigha.LayerManager
{
	public sealed class AndExpression
	{
		readonly RelationalExpression[] terms;

		internal AndExpression(RelationalExpression[] terms)
		{
			this.terms = terms;
		}

		public RelationalExpression[] GetRelationalExpressions()
		{
			return (RelationalExpression[])terms.Clone();
		}
	}
}
