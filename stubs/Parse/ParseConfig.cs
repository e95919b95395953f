// Stand-in for the Parse SDK's remote config (the game's backend server, not rebuilt): the values come from a JSON file, the path in PARSE_CONFIG, else Parse/config.json beside the program; no file, an empty config.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseConfig
	{
		readonly Dictionary<string, JsonElement> values;

		ParseConfig(Dictionary<string, JsonElement> values)
		{
			this.values = values;
		}

		public static Task<ParseConfig> GetAsync()
		{
			string path = Environment.GetEnvironmentVariable("PARSE_CONFIG");
			if (string.IsNullOrEmpty(path)) path = Path.Combine(AppContext.BaseDirectory, "Parse", "config.json");
			try
			{
				Dictionary<string, JsonElement> values = File.Exists(path)
					? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
					: null;
				return Task.FromResult(new ParseConfig(values ?? new Dictionary<string, JsonElement>()));
			}
			catch (Exception e)
			{
				return Task.FromException<ParseConfig>(e);
			}
		}

		public bool TryGetValue<T>(string key, out T result)
		{
			JsonElement value;
			if (values.TryGetValue(key, out value))
			{
				try
				{
					result = value.Deserialize<T>();
					return true;
				}
				catch (JsonException) { }
			}
			result = default(T);
			return false;
		}
	}
}
