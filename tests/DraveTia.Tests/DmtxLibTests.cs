using System.IO;
using DmtxLib;
using Xunit;

namespace DraveTia.Tests
{
	public class DmtxLibTests
	{
		private static string Create(int f_DPI, string f_cut_file, string f_step)
		{
			string svg_path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".svg");
			ClassDatamatrixParams dmtx_params = new ClassDatamatrixParams();
			dmtx_params.CutFile.Value = f_cut_file;
			dmtx_params.Step.Value = f_step;
			FuncDmtx.CreateDatamatrixImage("QR CODE", f_DPI, dmtx_params, FuncDmtx.CUTTING_MANAGER_MODEL, svg_path);
			return svg_path;
		}

		[Fact]
		public void CodeComesBackWholeAndSplitsIntoItsParams()
		{
			string code = FuncDmtx.ReadDatamatrix(Create(96, "door panel", "12")).Code;
			ClassDatamatrixParams dmtx_params = new ClassDatamatrixParams();

			string[] code_split = code.Split(',');
			Assert.Equal(2, code_split.Length);
			Assert.Equal(dmtx_params.CutFile.Code + "door panel", code_split[0]);
			Assert.Equal(dmtx_params.Step.Code + "12", code_split[1]);
			Assert.NotEqual(dmtx_params.CutFile.Code, dmtx_params.Step.Code);
		}

		[Fact]
		public void LargerDpiGivesLargerImage()
		{
			using (Svg.Skia.SKSvg small = new Svg.Skia.SKSvg(), large = new Svg.Skia.SKSvg())
				Assert.True(large.Load(Create(300, "a", "1")).CullRect.Width > small.Load(Create(96, "a", "1")).CullRect.Width);
		}

		[Fact]
		public void SvgWithNoCodeThrows()
		{
			string svg_path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".svg");
			File.WriteAllText(svg_path, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"50\" height=\"50\"><rect width=\"50\" height=\"50\" fill=\"white\"/></svg>");
			Assert.Throws<InvalidDataException>(() => FuncDmtx.ReadDatamatrix(svg_path));
		}
	}
}
