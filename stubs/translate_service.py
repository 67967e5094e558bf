#!/usr/bin/env python3
# Stand-in for the translation web service that GoogleTranslatorService.TRANSLATE_LANGUAGE_API_URL
# names, which can't be reached from here. The library reaches it as an HTTP proxy. It does not
# translate: the reply's translatedText is the q text behind the target code in brackets.
#   python3 stubs/translate_service.py [--port 8765] [--key KEY]
import argparse
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

TRANSLATE_PATH = "/ajax/services/language/translate"


def answer(query, key):
    """Returns the reply body for a translate request's query string."""
    params = parse_qs(query, keep_blank_values=True)
    text = params.get("q", [""])[0]
    pair = params.get("langpair", [""])[0].split("|")
    if key is not None and params.get("key", [None])[0] != key:
        return refusal(403, "invalid key")
    if not text:
        return refusal(400, "invalid text")
    if len(pair) != 2 or not pair[0] or not pair[1]:
        return refusal(400, "invalid translation language pair")
    data = {"translatedText": "[%s] %s" % (pair[1], text), "detectedSourceLanguage": pair[0]}
    return {"responseData": data, "responseDetails": None, "responseStatus": 200}


def refusal(status, details):
    return {"responseData": None, "responseDetails": details, "responseStatus": status}


class Handler(BaseHTTPRequestHandler):
    key = None

    def do_GET(self):
        url = urlsplit(self.path)
        print("query: %s referer: %s" % (url.query, self.headers.get("Referer")), file=sys.stderr)
        if url.path != TRANSLATE_PATH:
            self.send_error(404)
            return
        body = json.dumps(answer(url.query, self.key)).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=8765)
    parser.add_argument("--key")
    args = parser.parse_args()
    Handler.key = args.key
    HTTPServer(("127.0.0.1", args.port), Handler).serve_forever()


if __name__ == "__main__":
    main()
