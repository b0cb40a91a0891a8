/*
 * Gives the host one account's working form and the menu page built over it; the working form is
 * made first because the page takes it, and Start, Stop and ResetCount all act on that form.
 */
using System.Threading.Tasks;
using Obsalin.TrOpensooqCom;

namespace Obsalin
{
	public class AppPlugin : IPlugin2
	{
		public readonly Account Account;

		public readonly FrmTrOpensooqCom FrmPlugin;

		public readonly FrmTemplate FrmTemplate;

		public AppPlugin(Account account, object frmMenu)
		{
			Account = account;
			FrmPlugin = new FrmTrOpensooqCom(account, (dynamic)frmMenu);
			FrmTemplate = new FrmTemplate(account, (dynamic)frmMenu, FrmPlugin);
		}

		public string Name()
		{
			// The name joins the account code and id with a separator from SERT.
			return Account.Code + Module1.SERT("ꁿ", 653500494) + Account.Id;
		}

		public FrmTemplate PluginForm()
		{
			return FrmTemplate;
		}

		public void Stop()
		{
			FrmPlugin.Close();
		}

		public void ResetCount()
		{
			FrmPlugin.ResetCount();
		}

		public async Task Start()
		{
			FrmPlugin.Start();
		}
	}
}
