#!/usr/bin/env dotnet
#:include MathExpr.cs
using System;
class TestBool
{
   /// <summary>
   /// Squares its argument; it is installed below under the name "square" so that expressions can
   /// call it.
   /// </summary>
   static double square(double d){
      return d*d;
   }
   [STAThread]
   static void Main(string[] args){
      MathExpr.SymbolTable st = new MathExpr.SymbolTable();
      MathExpr.Compiler mec = new MathExpr.Compiler();
      // The evaluator keeps st, so the function and values added to st later are visible to it.
      MathExpr.Evaluator mev = new MathExpr.Evaluator(st);
      MathExpr.Parser mep = new MathExpr.Parser();


      MathExpr.Functor fx;

      MathExpr.Node n;
      n = mep.Parse("x+3 < 8 || x > 120");
      // The parsed tree is compiled into a functor instead of being walked by the evaluator.
      fx = mec.Compile(n);
      Console.WriteLine(fx.evaluate(121));


      st.InstallFunction("square",new MathExpr.CustomFX(square));


      // With x at 18, square(x+2) is square(20) = 400.
      st.SetSymbolValue("x",18);
      n = mep.Parse("square(x+2) > 120");
      Console.WriteLine(mev.Evaluate(n));

   }
}
