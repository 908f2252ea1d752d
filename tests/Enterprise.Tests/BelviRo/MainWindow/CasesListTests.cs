/*
 * Loads twelve in-memory cases through CaseListEditor.GetCasesList, using the limit the view model
 * derives from its chosen RecordsToLoad variant. The test checks both the loaded keys and the view
 * model's loaded-count message.
 */
using System.Linq;
using BelviRo;
using BelviRo.ViewModels;
using Enterprise.Tests.Support;
using TelraDor;
using Xunit;

namespace Enterprise.Tests.BelviRo.MainWindow
{
	/// <summary>
	/// The main window's cases list loads, of the cases of the chosen state, as many as the
	/// "Загружать дел" choice allows (MainWindowView.RefreshCases), here over cases in memory.
	/// </summary>
	public class CasesListTests
	{
		[WpfFact]
		public void TheRecordsToLoadChoiceLimitsTheLoadedCases()
		{
			var acts = Enumerable.Range(1, 12).Select(id => new T_ACT
			{
				ID = id,
				NUMBER = "А40-" + id,
				T_CLAIM = new T_CLAIM(),
				T_DISPUT = new T_DISPUT(),
				T_ACT_STATE = new T_ACT_STATE(),
				T_ACT_STATUS = new T_ACT_STATUS(),
				T_BANCRUPTCY_CASE_STATE = new T_BANCRUPTCY_CASE_STATE()
			}).ToList();
			var viewModel = new MainWindowViewModel(null, null, null, null);

			viewModel.SelectedRecordsToLoad = viewModel.RecordsToLoadVariants.First(x => x.Value == RecordsToLoad.Number10);
			var loaded = CaseListEditor.GetCasesList(null, acts.AsQueryable().OrderByDescending(x => x.ID), viewModel, viewModel.RecordsToLoadLimit);
			// The query is sorted by descending ID with a limit of 10, so the loaded keys are IDs
			// 12 down to 3 and the message reports 10 of the 12 cases.
			Assert.Equal(Enumerable.Range(3, 10).Reverse().Select(x => (long)x), loaded.Keys);
			Assert.Equal("Загружено 10 из 12", viewModel.LoadedCountMessage);

			viewModel.SelectedRecordsToLoad = viewModel.RecordsToLoadVariants.First(x => x.Value == RecordsToLoad.All);
			loaded = CaseListEditor.GetCasesList(null, acts.AsQueryable(), viewModel, viewModel.RecordsToLoadLimit);
			// With All chosen, every case is loaded, and the message shows the same number twice.
			Assert.Equal(12, loaded.Count);
			Assert.Equal("Загружено 12 из 12", viewModel.LoadedCountMessage);
		}
	}
}
