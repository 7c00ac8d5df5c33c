/*
 * Parses an infix expression into nested Node closures, lowest precedence first: "||", then "<"
 * and ">", then "+", then numbers, names and one-argument calls. Evaluator runs a Node against a
 * shared SymbolTable, while Functor runs it against a new table that holds only x.
 */
namespace MathExpr;
delegate double CustomFX(double x);
// No tree: parsed code computes the value from a table.
delegate double Node(SymbolTable symbols);
class SymbolTable : Dictionary<string,object> {
   public void SetSymbolValue(string name,double value) => this[name] = value;
   public void InstallFunction(string name,CustomFX function) => this[name] = function;
}
class Evaluator(SymbolTable symbols){ public double Evaluate(Node node) => node(symbols); }
class Compiler { public Functor Compile(Node node) => new(node); }
/// <summary>
/// Any other name or function the expression uses is absent from this table.
/// </summary>
class Functor(Node node){ public double evaluate(double x) => node(new(){{"x",x}}); }
class Parser {
   string[][] levels = [["||"],["<",">"],["+"]];
   string rest = "";
   /// <summary>
   /// The ";" sentinel keeps rest non-empty, so rest[0] can be read after the last word.
   /// </summary>
   public Node Parse(string text){ rest = text.Replace(" ","")+";"; return Parse(0); }
   Node Parse(int level){
      if (level == levels.Length){
         string word = string.Concat(rest.TakeWhile(char.IsLetterOrDigit));
         rest = rest[word.Length..];
         // A name is looked up when the Node is evaluated, not while parsing.
         if (rest[0] != '(') return double.TryParse(word,out double number) ? s => number : s => (double)s[word];
         rest = rest[1..]; Node argument = Parse(0); rest = rest[1..];
         return s => ((CustomFX)s[word])(argument(s));
      }
      Node left = Parse(level+1);
      // The loop makes operators left-associative, so "1<2<3" means (1<2)<3.
      while (levels[level].FirstOrDefault(rest.StartsWith) is string op){
         rest = rest[op.Length..];
         Node first = left, second = Parse(level+1);
         left = op switch {"||" => s => first(s) != 0 || second(s) != 0 ? 1 : 0, "<" => s => first(s) < second(s) ? 1 : 0,
            ">" => s => first(s) > second(s) ? 1 : 0, _ => s => first(s)+second(s)};
      }
      return left;
   }
}
