using System;
using global::BelviRo.Validation;
using Xunit;

namespace Enterprise.Tests.BelviRo.Start
{
	/// <summary>
	/// The rules of a ValidatingScreen: each property shows its own errors (IDataErrorInfo), and
	/// Validate, which the dialog frame checks before applying, lists them all.
	/// </summary>
	public class ValidatingScreenTests
	{
		class PaymentScreen : ValidatingScreen
		{
			public PaymentScreen()
			{
				AddValidationRule(() => Payer).Condition(() => string.IsNullOrWhiteSpace(Payer)).Message("Необходимо указать плательщика");
				// One message on two properties, as the payment editor has it.
				AddValidationRule(() => IsOutgoing).Condition(() => !IsOutgoing && !IsIngoing).Message("Необходимо указать направление платежа");
				AddValidationRule(() => IsIngoing).Condition(() => !IsOutgoing && !IsIngoing).Message("Необходимо указать направление платежа");
			}

			public string Payer { get; set; }
			public bool IsOutgoing { get; set; }
			public bool IsIngoing { get; set; }
		}

		[Fact]
		public void RulesGiveTheirMessageWhileTheirConditionHolds()
		{
			var screen = new PaymentScreen();

			Assert.Equal("Необходимо указать плательщика", screen["Payer"]);
			Assert.Equal("Необходимо указать направление платежа", screen["IsIngoing"]);
			Assert.Equal("", screen["Unknown"]);
			Assert.Equal("Необходимо указать плательщика" + Environment.NewLine + "Необходимо указать направление платежа", screen.Validate());

			screen.Payer = "ООО \"Ромашка\"";
			screen.IsIngoing = true;

			Assert.Equal("", screen["Payer"]);
			Assert.Equal("", screen["IsOutgoing"]);
			Assert.Equal("", screen.Validate());
			Assert.Equal("", screen.Error);
		}
	}
}
