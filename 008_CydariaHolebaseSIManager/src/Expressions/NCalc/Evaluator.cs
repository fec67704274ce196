/*
 * Wraps an NCalc expression so that custom functions and parameters are resolved through pluggable
 * processors and sources, and records the names nothing could resolve. Setting Expression builds a
 * new NCalc.Expression and moves the two stored handler delegates onto it. Evaluate then runs that
 * expression, and NCalc calls back into the handlers whenever it meets a function or parameter it
 * cannot resolve itself. FunctionProcessors and ParameterSources must be filled before Evaluate is
 * called. The Unrecognised lists grow across evaluations and are never cleared by this class.
 * GetParametersList parses the text separately, so parameter names can be listed without
 * evaluating anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NCalc;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Functions;
using Cydaria.HolebaseSI.Manager.Common.Expressions.NCalc;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Parameters;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Expressions.NCalc
{
    public class Evaluator
    {
        /// <summary>
        /// Keeps the raw text for logging and for GetParametersList, while _expression holds the
        /// parsed NCalc object with the handlers attached.
        /// </summary>
        private string _expressionRaw;
        private global::NCalc.Expression _expression;
        public string Expression
        {
            get => _expressionRaw;
            set
            {
                // Null, empty or whitespace text throws before any state changes, so the previous
                // expression and its handlers stay in place.
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new System.ArgumentException("Expression must be non-empty", "expression");
                }
                _expressionRaw = value;
                // Detaches the handlers from the old NCalc object so it no longer calls back into
                // this evaluator; only the first assignment finds it null.
                if (_expression != null)
                {
                    _expression.EvaluateFunction -= _functionHandler;
                    _expression.EvaluateParameter -= _parameterHandler;
                }
                _expression = new global::NCalc.Expression(_expressionRaw);
                _expression.EvaluateFunction += _functionHandler;
                _expression.EvaluateParameter += _parameterHandler;
            }
        }
        public IList<IFunctionProcessor> FunctionProcessors { get; private set; }
        public IList<IParameterSource> ParameterSources { get; private set; }
        public List<string> UnrecognisedFunctions { get; private set; }
        public List<string> UnrecognisedParameters { get; private set; }

        /// <summary>
        /// Names of NCalc's built-in functions. A name in this list that no processor handles is
        /// left for NCalc to evaluate and is not reported as unrecognised. The comparison is
        /// case-sensitive.
        /// </summary>
        private string[] _validFunction = new string[]
        {
            "Abs",
            "Acos",
            "Asin",
            "Atan",
            "Ceiling",
            "Cos",
            "Exp",
            "Floor",
            "IEEERemainder",
            "Log",
            "Log10",
            "Max",
            "Min",
            "Pow",
            "Round",
            "Sign",
            "Sin",
            "Sqrt",
            "Tan",
            "Truncate",
            "in",
            "if",
        };

        public Evaluator(string expression)
        {
            Log.Debug("Creating instance of Evaluator with expression {0}", expression);
            FunctionProcessors = new List<IFunctionProcessor>();
            ParameterSources = new List<IParameterSource>();
            // Both delegates must exist before Expression is assigned below, because the setter
            // subscribes them; otherwise the new expression would get no callbacks.
            _functionHandler = _expression_EvaluateFunction;
            _parameterHandler = _expression_EvaluateParameter;
            // The parameterless constructor passes null and leaves Expression to be set later.
            if (expression != null)
            {
                Expression = expression;
            }
            UnrecognisedFunctions = new List<string>();
            UnrecognisedParameters = new List<string>();
            // Switches on NCalc's static compiled-expression cache, which affects every expression
            // in the process and not just this instance.
            if (!global::NCalc.Expression.CacheEnabled)
            {
                global::NCalc.Expression.CacheEnabled = true;
            }
        }

        public Evaluator() : this(null)
        {
        }

        /// <summary>
        /// The first source in list order that reports the name supplies the value. For example,
        /// with sources A (no) and B (yes): A marks the name unresolved, then B sets the result,
        /// unmarks the name and stops the loop, so nothing is recorded. If no source knows the
        /// name, it is recorded once for this lookup. With no sources at all, nothing is set or
        /// recorded.
        /// </summary>
        private void _expression_EvaluateParameter(string name, ParameterArgs args)
        {
            HashSet<string> unrecognisedParms = new HashSet<string>();
            foreach (IParameterSource parameterSource in ParameterSources)
            {
                if (parameterSource.IsParameterAvailable(name))
                {
                    args.Result = parameterSource.GetValue(name);
                    if (unrecognisedParms.Contains(name))
                    {
                        unrecognisedParms.Remove(name);
                    }
                    break;
                }
                args.HasResult = false;
                unrecognisedParms.Add(name);
            }
            // The names are appended to the list, so the same parameter looked up again in later
            // evaluations appears again.
            UnrecognisedParameters.AddRange(unrecognisedParms);
        }

        private EvaluateFunctionHandler _functionHandler;

        private EvaluateParameterHandler _parameterHandler;

        /// <summary>
        /// The first non-null processor that supports the name handles the call. An expected count
        /// of null accepts any number of arguments. A negative count, or a mismatch such as an
        /// expected 2 against 3 given, throws a ParameterCount FunctionProcessorException. Every
        /// argument is evaluated eagerly before the processor sees it.
        /// </summary>
        private void _expression_EvaluateFunction(string name, FunctionArgs args)
        {
            bool isProcessed = false;
            foreach (IFunctionProcessor functionProcessor in FunctionProcessors)
            {
                if (functionProcessor != null && functionProcessor.IsFunctionSupported(name))
                {
                    int? expectedParameterCount = functionProcessor.GetExpectedParameterCount(name);
                    if (expectedParameterCount.HasValue && (expectedParameterCount < 0 || args.Parameters.Length != expectedParameterCount))
                    {
                        throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterCount, "Incorrect number of parameters for " + name + ". Expected: " + expectedParameterCount + " / Specified: " + args.Parameters.Length, true);
                    }
                    isProcessed = true;
                    args.Result = functionProcessor.Evaluate(name, args.Parameters.ToList().ConvertAll((global::NCalc.Expression expression) => expression.Evaluate()).ToArray());
                    break;
                }
            }

            // Only a name that no processor handled and that is not an NCalc built-in is recorded
            // and marked as having no result.
            if (!isProcessed && _validFunction.FirstOrDefault(f => f.Equals(name)) == null)
            {
                UnrecognisedFunctions.Add(name);
                args.HasResult = false;
            }
        }

        /// <summary>
        /// The caught exception types are logged and swallowed, so null is returned unless testing
        /// is true, in which case they are rethrown. Any other exception type propagates. A null
        /// result can therefore mean failure as well as a genuine null value. If Expression was
        /// never set, the null _expression raises a NullReferenceException that is handled the same
        /// way.
        /// </summary>
        public object Evaluate(bool testing = false)
        {
            object result = null;
            try
            {
                result = _expression.Evaluate();
            }
            catch (System.NullReferenceException ex)
            {
                Log.Debug("Null exception running expression : " + Expression, ex);
                if (testing) throw;
            }
            catch (System.ArgumentException ex)
            {
                Log.Debug("Argument exception running expression : " + Expression, ex);
                if (testing) throw;
            }
            catch (System.FormatException ex)
            {
                Log.Debug("Format exception running expression : " + Expression, ex);
                if (testing) throw;
            }
            catch (System.InvalidOperationException ex)
            {
                Log.Debug("Invalid operation exception running express : " + Expression, ex);
                if (testing) throw;
            }
            catch (global::NCalc.EvaluationException ex)
            {
                Log.Debug("Evaluation exception running express : " + Expression, ex);
                if (testing) throw;
            }

            return result;
        }

        public List<string> GetParametersList()
        {
            // Parses the stored text again, with caching allowed, into a logical tree without
            // evaluating it. The visitor then walks this tree and collects the parameter names.
            var logicalExpression = global::NCalc.Expression.Compile(Expression, false);
            var parameterVisitor = new ParameterExtractionVisitor();
            logicalExpression.Accept(parameterVisitor);
            return parameterVisitor.Parameters;
        }
    }
}
