<!-- Stand-in for the forum topic page that lists accepted birth years (the forum can't be reached
     here). Served on this machine by: python3 -m http.server --bind 127.0.0.1 8250 --directory stubs/AcceptedBirthYearsPage -->
<html>
<head><title>Accepted birth years</title></head>
<body>
<p>Cast and crew whose birth years are accepted although they share a name:
<br>Anna Berg (1931)
<br>Anna Berg (1967)
<br>Tom O'Neill (1948 - 2011)
<br>Walter Grant (1902)
<br>Jean-Paul Marceau (1955)
</p>
</body>
</html>
