/*
 * Process-wide singleton holding the current environment, which starts as Test, and a switch for
 * automatic sequence numbering.
 */
namespace MelroVio
{
	public sealed class Config
	{
		private static readonly Config instance = new Config();

		private Config() {
			Okolina = Okolina.Test;
		}

		public Okolina Okolina { get; set; }

		public bool AutomatskiRedniBrojIskljucen { get; set; }

		public bool InTest() {
			return Okolina == Okolina.Test;
		}

		public static Config Instance {
			get { return instance; }
		}
	}
}
